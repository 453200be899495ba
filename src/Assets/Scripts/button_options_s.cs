/*
 * Main-menu row that opens the options screen. It shares the exit row's layout by line_number,
 * one-time language load, input gating on tag_options and tag_message, five-frame wait, and
 * shadowed, screen-scaled drawing. It differs in its OPTIONS or НАСТРОЙКИ label and in press,
 * which instantiates the options_set prefab.
 */
using UnityEngine; 

[System.Serializable]
public class button_options_s : MonoBehaviour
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
		public GUIStyle font;
		public GUIStyle font2;
		private float size;
		private float alpha;
		private int alpha_rel;
		private float lock_x;
		private float lock_y;
		private float lock_width;
		private float lock_height;
		public int line_number;
		public GameObject options_set;
		private string language;
		private int one_load=0;
	
	void Start ()
	{
		// Update replaces these values every frame; only size below outlives Start.
		width=Screen.width*0.2640002f;
		height=Screen.height*0.07799998f;
		x=Screen.width*-0.022f;
		y=Screen.height*0.2940002f;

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
		size=1500;
	}
	
	void Update ()
	{
		// language is loaded on the first Update; after that it changes only through update_lang.
		if(one_load==0)
		{
						one_load=1;
						language=	PlayerPrefs.GetString("language");
					}
						height=Screen.height*0.076f;
			width=height*6;
		x=Screen.width*-0.05f;
		// Rows stack by line_number: each step moves the row down by one row height, e.g. 82
		// pixels on a 1080-high screen.
		y=Screen.height*0.265f+height*line_number;
		mask_width=width;
		mask_height=height;
		mask_x=x;
		mask_y=y;
					
		// Input is handled only when no options set and no message object exist.
		if(GameObject.FindGameObjectsWithTag("tag_options").Length==0 && GameObject.FindGameObjectsWithTag("tag_message").Length==0){
				
		if(line_number==3 )
		{
			
			lock_width=width/5;
			lock_height=height;
			lock_y=y;
			lock_x=x+width-lock_width*1.5f;
		}
		
		
			// The counter advances only while input is allowed, so the five-frame wait counts
			// frames with no options or message shown.
			if(time<5)time++;
			if(time==5)
			{
					mouse_x=Input.mousePosition.x;
					mouse_y=Screen.height-Input.mousePosition.y;	
					if (Input.touchCount>0)
					{
						if (Input.GetTouch(0).phase==TouchPhase.Began)activate=1;
					}else scale=1;
					
					if(activate==1){
						for(i = 0;i<Input.touchCount;i++)
						{
							touch_x=Input.GetTouch(i).position.x;
							touch_y=Screen.height-Input.GetTouch(i).position.y;
							if(touch_x>mask_x && touch_x<mask_x+mask_width  && touch_y>mask_y  && touch_y<mask_y+mask_height )
							{
								scale=1.1f;
								print("pressed");
								
								if (Input.GetTouch(i).phase==TouchPhase.Began)press();

							}
						}
					}

					// The mouse test's else branch resets scale to 1 after the touch scan, so the
					// mouse position has the final say on scale.
					if(Screen.height-Input.mousePosition.y>y && Screen.height-Input.mousePosition.y<y+height && Input.mousePosition.x>x && Input.mousePosition.x<x+width)
					{
							scale=1.05f;
							if(Input.GetMouseButton(0))scale=1.1f;
						
							if(Input.GetMouseButtonDown(0))press();			
					}
					else scale=1;

					}
				
					
				}
		alpha=0.85f;
	}
	
	void FixedUpdate ()
	{
	}
	
	void OnGUI ()
	{
			// Draws in front of the depth-1000 background.
			GUI.depth = -500;
		GUI.color=new Color(1f,1f,1f,0.85f);
		GUIUtility.ScaleAroundPivot(new Vector2(scale,scale), new Vector2(x+width/2,y+height/2));
		GUI.DrawTexture(new Rect(x,y,width,height),button_image);
		// Composes with the press scale, adding Screen.width/1500, so the text grows with screen
		// width.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/size,Screen.width/size), new Vector2(x+(width)/2.5f,y+(height)/2));
		GUI.color=new Color(1f,1f,1f,1f);
		// Anything but eng, including an unset key, gives the Russian label.
		if(language=="eng")
		{			GUI.Label(new Rect(x+3+(width)/2.5f,y+3,width*1*1,height),"OPTIONS",font2);
				GUI.Label(new Rect(x+(width)/2.5f,y,width*1*1,height),"OPTIONS", font);
		}else
		{
					GUI.Label(new Rect(x+3+(width)/2.5f,y+3,width*1*1,height),"НАСТРОЙКИ",font2);
					GUI.Label(new Rect(x+(width)/2.5f,y,width*1*1,height),"НАСТРОЙКИ", font);
		}
		
	}
	
	public void press()
	{	
			// Checking for an existing tag_options object first stops repeated presses from
			// stacking copies; if the prefab carries that tag, it also blocks input on every row
			// until it is removed.
			if(GameObject.FindGameObjectsWithTag("tag_options").Length==0)
			Instantiate(options_set, Vector3.zero, Quaternion.identity);
	}

	/// <summary>
	/// Sent by the English button's press after it saves the new language.
	/// </summary>
	public void update_lang()
	{
	language=	PlayerPrefs.GetString("language");
	}

}
