/*
 * Generic screen button: Start centres a rectangle one fifth of the screen wide and one eighth
 * tall. After a five-frame wait, Update hit-tests touches and the mouse against it, sets a hover
 * or press scale, and calls press on a new touch or click. OnGUI draws the texture at a separate
 * test rectangle built from screen fractions. The arrow keys nudge those fractions, and space
 * prints them as assignment lines that can be copied into another button's layout code.
 */
using UnityEngine; 

[System.Serializable]
public class base_button : MonoBehaviour
{
	public Texture2D button_image;
	[HideInInspector] public float touch_x;
	[HideInInspector] public float touch_y;
	[HideInInspector] public float width;
	[HideInInspector] public float height;
	[HideInInspector] public float mask_width;
	[HideInInspector] public float mask_height;
	[HideInInspector] public float x;
	[HideInInspector] public float y;
	[HideInInspector] public float mask_x;
	[HideInInspector] public float mask_y;
	private float scale=1;
	private float test_x;
	private float test_y;
	private float test_width;
	private float test_height;
	private int time;
	private int i;
	private float mouse_x;
	private float mouse_y;
	private int activate;	
	
	void Start ()
	{
		// Screen.width and Screen.height are ints, so this is integer division: a 1366-pixel-wide
		// screen gives 273, not 273.2.
		width=Screen.width/5;
		height=Screen.height/8;
		x=Screen.width/2-width/2;
		y=Screen.height/2-height/2;

		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;
		if(mask_width!=width)
		{
			float raz_x=mask_width-width;
			mask_x-=raz_x/2;
		}
		if(mask_height!=height)
		{
			float raz_y=mask_height-height;
			mask_y-=raz_y/2;
		}
	}
	
	void Update ()
	{
			// Counts up to 5 and stays there, so nothing below runs until the fifth Update.
			if(time<5)time++;
			if(time==5)
			{
					mouse_x=Input.mousePosition.x;
					// Input reports y from the bottom of the screen while GUI rects count from the
					// top, so y is flipped before any comparison.
					mouse_y=Screen.height-Input.mousePosition.y;	
					if (Input.touchCount>0)
					{
						// activate is set by the first new touch and never cleared, so every later
						// frame scans all current touches.
						if (Input.GetTouch(0).phase==TouchPhase.Began)activate=1;
					}else scale=1;
					
					if(activate==1){
						for(i = 0;i<Input.touchCount;i++)
						{
							touch_x=Input.GetTouch(i).position.x;
							touch_y=Screen.height-Input.GetTouch(i).position.y;
							// Strict comparisons, so a touch exactly on an edge of the mask counts
							// as outside.
							if(touch_x>mask_x && touch_x<mask_x+mask_width  && touch_y>mask_y  && touch_y<mask_y+mask_height )
							{
								scale=1.1f;
								print("pressed");
								
								if (Input.GetTouch(i).phase==TouchPhase.Began)press();
							}
						}
					}

					// This mouse test runs after the touch scan, and its else branch resets scale
					// to 1, so the mouse position decides the final scale for the frame.
					if(Screen.height-Input.mousePosition.y>y && Screen.height-Input.mousePosition.y<y+height && Input.mousePosition.x>x && Input.mousePosition.x<x+width)
					{
							scale=1.05f;
							if(Input.GetMouseButton(0))scale=1.1f;
						
							if(Input.GetMouseButtonDown(0))press();			
					}else scale=1;
					
			//test
			if(Input.GetKey(KeyCode.LeftShift))
			{
				if(Input.GetKey("left")){test_width-=0.002f;}
				if(Input.GetKey("right")){test_width+=0.002f;}				
				if(Input.GetKey("up")){test_height-=0.002f;}				
				if(Input.GetKey("down")){test_height+=0.002f;}				
			}else
			{
				if(Input.GetKey("left")){test_x-=0.002f;}
				if(Input.GetKey("right")){test_x+=0.002f;}				
				if(Input.GetKey("up")){test_y-=0.002f;}				
				if(Input.GetKey("down")){test_y+=0.002f;}				
			}

			if(Input.GetKeyDown("space"))
			{
				string debug_message="";
				// With test_x at 0.1 this line reads x=Screen.width*0.1; in the printed block.
				debug_message+="x=Screen.width*"+test_x.ToString()+";\n";
				debug_message+="y=Screen.height*"+test_y.ToString()+";\n";

				debug_message+="width=Screen.width*"+test_width.ToString()+";\n";
				debug_message+="height=Screen.height*"+test_height.ToString()+";\n";
				print(debug_message);
			}
		}
	}
	
	void OnGUI ()
	{
		    // The rect is in screen fractions, so test_x 0.1 on a 1920-wide screen puts the left
		    // edge at 192 pixels; all four values start at 0.
		    GUI.DrawTexture(new Rect(Screen.width*test_x,Screen.height*test_y,Screen.width*test_width,Screen.height*test_height),button_image);
	}
	
	public void press()
	{
		print("!!!!!!!!!!!!!!!!!!");
	}
}
