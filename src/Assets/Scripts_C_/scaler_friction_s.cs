/*
 * Draws a bar for the tire grip stat, right-aligned in the second row. Start and set_tire compute
 * the skid balance from car number and level and keep only the part above the 0.025 baseline.
 * Update lays out frame and inner bar each frame and sets the bar's fraction of max_value, which
 * OnGUI applies as a horizontal stretch.
 */
using UnityEngine;

[System.Serializable]
public class scaler_friction_s  : MonoBehaviour {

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
	
	private float lvl_tire;
	private float car_mesh_number;
	
	private float skid_balance;

	private string language;
	
	public void  Start (){
		car_mesh_number = PlayerPrefs.GetInt("car_number");
		lvl_tire = PlayerPrefs.GetInt("lvl_tire");
		skid_balance = 0.025f;
		skid_balance += car_mesh_number * 0.005f;
		// Each tire level adds 4% of the car's value; car 1 at level 10 gives 0.03, plus
		// 0.03*0.04*10 = 0.012, so 0.042 and a bar value of 0.017.
		skid_balance += skid_balance * 0.4f / 10 * lvl_tire;
		curr_value = skid_balance-0.025f;
		language = PlayerPrefs.GetString("language");
	}
	public void  Update (){
		
		height=Screen.height*0.046f;
	    width=height*8;
	    one_pix = height*0.5f;
	    x=Screen.width-width-one_pix;
	    // Rows differ only by how many bar heights y is offset; this bar is one height down.
	    y=one_pix+height;

	    height2=Screen.height*0.046f;
	    width2=height2*8;
	    one_pix = height2*0.5f;
	    x2=Screen.width-width2-one_pix/2;
	    y2=height+one_pix*1.4f;
	    width2-=one_pix;
	    height2-=one_pix*0.82f;
		
		
	   // Zero becomes 0.0005, sized for this stat's small range, so a sliver still shows.
	   if(curr_value==0)curr_value=0.0005f;
	   scale = curr_value/max_value;
		

		y+=one_pix*3;
		y2+=one_pix*3;
	    
	}
	
	public void  OnGUI (){
		GUI.DrawTexture(new Rect(x,y,width,height),image_back);
		if(scale>0)
	  	{
			// Pivot at the left edge, so the bar grows rightward with scale.
			GUIUtility.ScaleAroundPivot(new Vector2(scale,1),new Vector2(x2,y2));
			GUI.DrawTexture(new Rect(x2,y2,width2,height2),image_up);
		}
		
		// Resets the scaling before the caption is drawn.
		GUI.matrix = Matrix4x4.identity;
		if(language=="eng")
			GUI.DrawTexture(new Rect(x,y,width,height),text);
		else GUI.DrawTexture(new Rect(x,y,width,height),text_rus);
	    
	}
	
	/// <summary>
	/// Repeats Start's formula for a new tire level.
	/// </summary>
	public void  set_tire ( float value  ){
		lvl_tire = value;
		skid_balance = 0.025f;
		skid_balance += car_mesh_number * 0.005f;
		skid_balance += skid_balance * 0.4f / 10 * lvl_tire;			
		curr_value = skid_balance-0.025f;
		
	}
	

}
