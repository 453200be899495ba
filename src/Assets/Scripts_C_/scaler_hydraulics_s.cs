/*
 * Draws a bar for the hydraulics stat, right-aligned in the fourth row. Start and set_hydra derive
 * curr_value from car number and level. Update lays out the frame and inner bar each frame and
 * turns curr_value into a fraction of max_value, which OnGUI applies as a horizontal stretch of
 * the inner bar.
 */
using UnityEngine;

[System.Serializable]
public class scaler_hydraulics_s  : MonoBehaviour {

	public Texture2D image_back;
	public Texture2D image_up;
	public Texture2D text;
	public Texture2D text_rus;
	
	private float width;
	private float height;
	private float x;
	private float y;

	private float width2;
	private float height2;
	private float x2;
	private float y2;	
	
	private float one_pix;
	
	public float max_value;
	public float curr_value;
	private float scale;
	
	private float lvl_hydra;
	private float car_mesh_number;
	
	private float hydraulics;

	private string language;
	
	public void  Start (){
		car_mesh_number = PlayerPrefs.GetInt("car_number");
		lvl_hydra = PlayerPrefs.GetInt("lvl_hydra");
		hydraulics = 1;
		hydraulics += car_mesh_number * 0.2f;
		// Each level adds 13% of the car's base value; car 1 at level 2 gives 1.2, plus 1.2*0.13*2
		// = 0.312, so 1.512 and a bar value of 0.512.
		hydraulics += hydraulics * 1.3f / 10 * lvl_hydra;
		curr_value = hydraulics-1;
		language = PlayerPrefs.GetString("language");
	}
	public void  Update (){
		
		height=Screen.height*0.046f;
	    width=height*8;
	    one_pix = height*0.5f;
	    x=Screen.width-width-one_pix;
	    // Three bar heights down places this bar below the other three rows.
	    y=one_pix+height*3;
	    
	    height2=Screen.height*0.046f;
	    width2=height2*8;
	    one_pix = height2*0.5f;
	    x2=Screen.width-width2-one_pix/2;
	    y2=height*3+one_pix*1.4f;
	    width2-=one_pix;
	    height2-=one_pix*0.82f;
	
	   // A zero value becomes 0.1 so a sliver of bar still shows.
	   if(curr_value==0)curr_value=0.1f;
	   scale = curr_value/max_value;
		
		y+=one_pix*3;
		y2+=one_pix*3;
	    
	}
	
	public void  OnGUI (){
		GUI.DrawTexture(new Rect(x,y,width,height),image_back);
	
		if(scale>0)
	  	{
			// Pivot at the bar's left edge, so the width grows rightward.
			GUIUtility.ScaleAroundPivot(new Vector2(scale,1),new Vector2(x2,y2));
			GUI.DrawTexture(new Rect(x2,y2,width2,height2),image_up);
		}
		// Resets the scaling so the caption is unscaled.
		GUI.matrix = Matrix4x4.identity;

		if(language=="eng")
		GUI.DrawTexture(new Rect(x,y,width,height),text);
		else GUI.DrawTexture(new Rect(x,y,width,height),text_rus);
	}
	
	/// <summary>
	/// Repeats Start's formula for a new hydraulics level.
	/// </summary>
	public void  set_hydra ( float value  ){
		lvl_hydra = value;
		hydraulics = 1;
		hydraulics += car_mesh_number * 0.2f;
		hydraulics += hydraulics * 1.3f / 10 * lvl_hydra;
		curr_value = hydraulics-1;
		
	}
	

}
