/*
 * Draws a draggable music-volume slider and keeps its 0–1 position in step with the "music_value"
 * preference, which stores 0–100. Update lays out the track and knob from the screen size and the
 * coefficient fields, moves the knob while a drag that began inside the track is held, then
 * derives value from the knob position; OnGUI draws the result with a localized caption. An object
 * named "music_controller" gets a "change_volume" message every frame, so one must exist in the
 * scene.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class slider_music_s : MonoBehaviour
{
	public Texture2D slide_back_horizontal;
	public Texture2D slide_back_vertical;
	public Texture2D slide_button;
	public bool vertical=true;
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
	int step;
	string language;
	public virtual void Start () 
	{
		// The preference holds a percentage, so 75 becomes 0.75 here.
		value=PlayerPrefs.GetFloat("music_value")/100;
		font_size=1000;
		language=PlayerPrefs.GetString("language");
	}
	public virtual void Update () 
	{
		if(step<10)
		step++;
		GameObject.Find("music_controller").SendMessage("change_volume");
		// Saves the value derived at the end of the previous Update, scaled back to a percentage.
		PlayerPrefs.SetFloat("music_value",value*100);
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
			// Placing the knob from value each frame keeps its relative position when the window
			// is resized.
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
		if(Input.mousePosition.x>min_x)
		if(Input.mousePosition.x<max_x)
		if(Screen.height-Input.mousePosition.y>y)
		if(Screen.height-Input.mousePosition.y<y+height)
		if(Input.GetMouseButtonDown(0))
		me_enabled=1;
		if(me_enabled==1)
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
	}
	public virtual void OnGUI () 
	{
		GUI.depth=-1100;
		if(!vertical)
		GUI.DrawTexture(new Rect(x,y,width,height),slide_back_vertical);
		else
		GUI.DrawTexture(new Rect(x,y,width,height),slide_back_horizontal);
		GUI.DrawTexture(new Rect(button_x,button_y,button_width,button_height),slide_button);
		GUIUtility.ScaleAroundPivot(new Vector2 (Screen.height/font_size,Screen.height/font_size),new Vector2(x+width/2,y-height/2));
		// step counts up to 10 in Update, so the caption appears only from the fourth frame on.
		if(step>3)
		{
			if(language=="eng")
			GUI.Label(new Rect(x,y-height,width,height),"MUSIC VOLUME:",font);
			else
			GUI.Label(new Rect(x,y-height,width,height),"ГРОМКОСТЬ МУЗЫКИ:",font);
		}
	}
}
