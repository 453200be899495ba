/*
 * Drives a square, screen-relative button whose presses step curr_scale through the slots of
 * scales and wrap at the end, and exposes that position as the fraction value. Update waits a few
 * frames, then hit-tests touches against the mask rectangle and the mouse against the button
 * rectangle, and calls press on a new touch or click. Arrow keys nudge a separate test rectangle
 * that OnGUI draws, and space prints it in the same assignment form Start uses.
 */
using UnityEngine;

[System.Serializable]
public class base_upgrade_scaler_s  : MonoBehaviour {

	public Texture2D[] scales = new Texture2D[17];
	public Texture2D image_on_back;
	public Texture2D image_on_up;
	public Texture2D image_item;
    
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	[HideInInspector]
	public float width = 0;
	[HideInInspector]
	public float height = 0;
	[HideInInspector]
	public float mask_width = 0;
	[HideInInspector]
	public float mask_height = 0;
	
	
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
			
	private float scale = 1;
	
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	
	private int time;
	private int i;
	
	private float mouse_x;
	private float mouse_y;
	
	private int activate;
	
	private float curr_scale;
	
	
//////////////////////// 
     
	public float value;


 public void Start () {

	x=Screen.width*0.136f;
     y=Screen.height*0.076f;
     width=Screen.width*0.148f;
     height=Screen.height*0.19f;
     
     // Width is replaced by height so the button stays square at any aspect ratio.
     width=height;
	mask_width = width;
     
     mask_height = height;
     mask_x=x;
     mask_y=y;
     // The mask is the touch hit area; when its size differs from the button it is shifted by half
     // the difference to stay centred, e.g. a mask 20 wider moves mask_x left by 10.
     if(mask_width!=width){
		float delta1 = mask_width-width;
		mask_x-=delta1/2;
		}
     if(mask_height!=height){
		float delta2 = mask_height-height;
		mask_y-=delta2/2;
		}
 }
 
 public void Update () {
	//down and motion	
	
	value = curr_scale/16;
	// The counter stops at 5, so input is ignored for the first four updates and handled on every
	// update after that.
	if(time<5) time++;
	
	if(time==5){
		mouse_x = Input.mousePosition.x;
     	mouse_y = Screen.height-Input.mousePosition.y;
     	
     	// Only the first touch's Began phase sets activate, and this class never clears it, so
     	// after one touch the loop below hit-tests every touch on every frame.
     	if(Input.touchCount>0){		// this peace for android device.
			// part for touch startPhase.
     		if(Input.GetTouch(0).phase == TouchPhase.Began) //начальная фаза touch.
			 	activate = 1;
			
		 	}else{ //если кнопка не нажата то анимация не воспроизводится вообще.
				scale=1;
			}
	    
	    //если было нажатие то запускаем все на устройстве.
	    if(activate==1){
		    
		    for(i=0;i<Input.touchCount;i++){
			    
			    touch_x = Input.GetTouch(i).position.x;
			    // Touch and mouse y grow upward while GUI rectangles grow downward, so y is
			    // flipped against the screen height.
			    touch_y = Screen.height-Input.GetTouch(i).position.y;

			   if(touch_x>mask_x && touch_x<mask_x+mask_width && touch_y>mask_y && touch_y<mask_y+mask_height)
			   {
				    scale=1.1f;
				    
				    print("pressed");
				   
				    // Only a touch that begins inside the area presses, so a held finger triggers
				    // once.
				    if (Input.GetTouch(i).phase == TouchPhase.Began)  //обработка нажатия.
					    press();
					    
			   }
				
		    }   
		    
	    
	    }
	
	    
	    
	    // The mouse test uses the button rectangle, not the mask, and resets scale to 1 when
	    // outside, which overrides any value the touch loop set.
	    if(Screen.height-Input.mousePosition.y >y && Screen.height-Input.mousePosition.y <y+height && Input.mousePosition.x>x && Input.mousePosition.x<x+width)
	    {
		    //если мышью навелись на кнопку то 
		    scale=1.05f;
		    if(Input.GetMouseButton(0))
			    scale=1.1f;
		    
		    if (Input.GetMouseButtonDown(0)) 		//обработка нажатия.
				    press(); 
			    
	    }else scale = 1;
	
	
	
	
	 // Each held arrow key changes a test value by 0.002 of the screen per frame; with LeftShift
	 // held it resizes instead of moving.
	 if (Input.GetKey(KeyCode.LeftShift)){
		if(Input.GetKey("left")){
			test_width-=0.002f;
		}
		if(Input.GetKey("right")){
			test_width+=0.002f;
		}
		
		if(Input.GetKey("up")){
			test_height-=0.002f;
		}
		if(Input.GetKey("down")){
			test_height+=0.002f;
		}
		
	}else{
		if(Input.GetKey("left")){
			test_x-=0.002f;
		}
		if(Input.GetKey("right")){
			test_x+=0.002f;
		}
		
		if(Input.GetKey("up")){
			test_y-=0.002f;
		}
		if(Input.GetKey("down")){
			test_y+=0.002f;
		}
	}
	
	 
	 if(Input.GetKeyDown("space")){
		string text;
		text = null;
		text+="x=Screen.width*"+test_x.ToString()+";\n";
		text+="y=Screen.height*"+test_y.ToString()+";\n";
		text+="width=Screen.width*"+test_width.ToString()+";\n";
		text+="height=Screen.height*"+test_height.ToString()+";\n";
		print(text);
		
	}
	}
 }
 
 
 
	
   public void OnGUI () {
    
    // The test values start at zero, so nothing shows until they are adjusted.
    GUI.DrawTexture(new Rect(Screen.width*test_x,Screen.height*test_y,Screen.width*test_width,Screen.height*test_height), image_on_back);
    
    }
    
    
    
    public void press(){
	   curr_scale +=1;
	    // With 17 textures the last index is 16; a press at 16 gives 17, which wraps to 0.
	    if(curr_scale>(scales.Length-1))
	   	    curr_scale = 0;
    }
}
