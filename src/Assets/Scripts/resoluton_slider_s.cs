/*
 * Draws a draggable slider whose 0–1 position picks one of ten listed screen sizes, shows that
 * size as a caption and saves the position under the "resolution" preference. Each Update rebuilds
 * the track and knob rectangles from the screen size and the coefficient fields, moves the knob
 * during a mouse drag, then reads value back from the knob position; OnGUI only draws what Update
 * laid out. The object destroys itself in any level other than "scene_base", and an object named
 * "music_controller" must exist because it is messaged every frame.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class resoluton_slider_s : MonoBehaviour
{
	public Texture2D slide_back_horizontal;
	public Texture2D slide_back_vertical;
	public Texture2D slide_button;
	public bool vertical = true;
	public float x_koeff;
	public float y_koeff;
	public float width_koeff;
	public float height_koeff;
	float x;
	float y;
	float width;
	float height;
	float button_x;
	float button_y;
	float button_width;
	float button_height;
	public float value;
	int me_enabled;
	float mouse_x;
	float mouse_y;
	float min_x;
	float max_x;
	float min_y;
	float max_y;
	public GUIStyle font;
	float font_size;
	public GameObject sound_change;
	GameObject my_sound_change;
	int rel;
	int step;
	public Vector2[] scr_text = new Vector2[10];
	string language;
	public virtual void Start () 
	{
		value=PlayerPrefs.GetFloat("resolution");
		font_size=1000;
		scr_text[0]=new Vector2(800,600);
		scr_text[1]=new Vector2(1024,768);
		scr_text[2]=new Vector2(1152,864);
		scr_text[3]=new Vector2(1280,720);
		scr_text[4]=new Vector2(1280, 768);
		scr_text[5]=new Vector2(1280,800);
		scr_text[6]=new Vector2(1360,768);
		scr_text[7]=new Vector2(1366,768);
		scr_text[8]=new Vector2(1600,900);
		scr_text[9]=new Vector2(1900,1200);
		if(Application.loadedLevelName!="scene_base")
		Destroy(gameObject);
		language=PlayerPrefs.GetString("language");
	}
	public virtual void Update () 
	{
		if(step<10)
		step++;
		GameObject.Find("music_controller").SendMessage("change_volume");
		x=Screen.width*x_koeff;
		y=Screen.height*y_koeff;
		if(!vertical)
		{
			width=Screen.width*width_koeff;
			height=Screen.height*height_koeff;
			button_y=y;
			button_width=width*0.13f;
			button_height=button_width;
			min_x=x;
			max_x=x+width;
			// The knob travels over the track length minus its own width, so value 0 puts it at
			// the left edge and 1 flush with the right; e.g. width 200, knob 26, value 0.5 gives
			// x+87.
			button_x=min_x+(max_x-button_width-min_x)*value;
		}
		else
		{
			width=Screen.width*height_koeff;
			height=Screen.height*width_koeff;
			button_x=x;
			button_height=height*0.13f;
			button_width=button_height;
			min_y=y;
			max_y=y+height;
			min_x=x;
			max_x=x+width;
			button_y=min_y+(max_y-button_height-min_y)*value;
		}
		// Input.mousePosition has its origin at the bottom left while GUI rects start at the top
		// left, hence Screen.height minus y; a press inside the track starts a drag that lasts
		// until the button is released.
		if(Input.mousePosition.x>min_x)
		if(Input.mousePosition.x<max_x)
		if(Screen.height-Input.mousePosition.y>y)
		if(Screen.height-Input.mousePosition.y<y+height)
		if(Input.GetMouseButtonDown(0))
		me_enabled=1;
		if(me_enabled==1)
		{
			rel++;
			if(rel==10)
			rel=0;
			if(!vertical)
			{
				mouse_x=Input.mousePosition.x-button_width/2;
				if(mouse_x<min_x)
				mouse_x=min_x;
				if(mouse_x>max_x-button_width)
				mouse_x=max_x-button_width;
				button_x=mouse_x;
			}
			else
			{
				mouse_y=Screen.height-Input.mousePosition.y-button_height/2;
				if(mouse_y<min_y)
				mouse_y=min_y;
				if(mouse_y>max_y-button_height)
				mouse_y=max_y-button_height;
				button_y=mouse_y;
			}
		}
		if(Input.GetMouseButtonUp(0))
		me_enabled=0;
		string temp=null;
		if(!vertical)
		temp=((button_x-min_x)/(max_x-button_width-min_x)).ToString("#.##");
		else
		temp=((button_y-min_y)/(max_y-button_height-min_y)).ToString("#.##");
		if(temp==string.Empty)
		temp="0";
		value=UnityBuiltins.parseFloat(temp);
		PlayerPrefs.SetFloat("resolution",value);
	}
	public virtual void OnGUI () 
	{
		GUI.depth=-1100;
		if(!vertical)
		GUI.DrawTexture(new Rect(x,y,width,height),slide_back_vertical);
		else
		GUI.DrawTexture(new Rect(x,y,width,height),slide_back_horizontal);
		GUI.DrawTexture(new Rect(button_x,button_y,button_width,button_height),slide_button);
		// Scales the caption by screen height over 1000, so it is unscaled at 1000 pixels tall and
		// half size at 500.
		GUIUtility.ScaleAroundPivot(new Vector2 (Screen.height/font_size,Screen.height/font_size),new Vector2(x+width/2,y-height/2));
		if(step>3)
		{
			// Ceil(value*9) maps 0–1 onto indices 0–9 of scr_text; e.g. value 0.5 gives
			// ceil(4.5)=5, shown as 1280x800.
			if(language=="eng")
			GUI.Label(new Rect(x,y-height,width,height),"RESOLUTION:"+scr_text[(int)Mathf.Ceil(value*9)].x+"x"+scr_text[(int)Mathf.Ceil(value*9)].y,font);
			else
			GUI.Label(new Rect(x,y-height,width,height),"РАЗРЕШЕНИЕ:"+scr_text[(int)Mathf.Ceil(value*9)].x+"x"+scr_text[(int)Mathf.Ceil(value*9)].y,font);
		}
		
	}
}
