/*
 * Draws two full-width bars, one sliding down from above the screen and one sliding up from below,
 * then fades them out and destroys its own object. set_fire swaps in fire_image, which makes the
 * bars 55% of the screen height, snaps them into place at once, draws the top bar flipped and
 * fades twice as fast.
 */
using System;
using UnityEngine;

[Serializable]
public class black_border_s : MonoBehaviour
{
	public Texture2D image;
	public Texture2D image2;
	private float x;
	private float y;
	private float width;
	private float height;
	private float x2;
	private float y2;
	
	private int rel;
	
	private float alpha;
	
	public Texture2D fire_image;
	
	public black_border_s()
	{
		this.alpha = 1;
	}
	
	public virtual void Start()
	{
		this.width = Screen.width;
		this.height = Screen.height * 0.3f;
		this.y = -height;
		this.y2 = Screen.height;
	}
	
	public virtual void FixedUpdate()
	{
		if (image == fire_image)
		{
			height = Screen.height * 0.55f;
		}
		
		rel++;
		if (image  != fire_image)
		{
			if (rel < 100)
			{
				// y eases toward 0 by a tenth of the remaining gap each tick; from -300 it goes to
				// -270, then -243.
				y -= y / 10;
				y2 -= (y2 - (Screen.height - height)) / 10;
			}
			if (rel > 100)
			{
				alpha -= 0.1f;
				if (!(alpha > 0))
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			if (rel < 30)
			{
				y = 0;
				y2 = Screen.height - height;
			}
			if (rel > 30)
			{
				alpha -= 0.05f;
				if (!(alpha > 0))
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.color = new Color(1,1,1,alpha);
		
		if (image != fire_image)
		{
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image);
			GUI.DrawTexture(new Rect(x2, y2, this.width, this.height), this.image);
		}
		else
		{
			// A negative height with y + height as the origin covers the same band from 0 to
			// height, but drawn upside down.
			GUI.DrawTexture(new Rect(this.x, y + height, this.width, -height), this.image);
			GUI.DrawTexture(new Rect(x2, y2, this.width, this.height), this.image);
		}
		
		
	}
	
	public virtual void set_fire()
	{
		image = fire_image;
	}
	
	public virtual void Main()
	{
	}
}
