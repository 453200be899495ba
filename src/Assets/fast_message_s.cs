/*
 * Slides a banner with a text label in from the left edge, holds it, and slides it back off over
 * 400 fixed ticks after set_fast_text is called. rel starts at 410, so nothing is drawn until that
 * call resets it to 0. set_fast_text also plays a sound, at most once per 10 ticks. refresh_volume
 * rereads the stored volume.
 */
using System;
using UnityEngine;

[Serializable]
public class fast_message_s : MonoBehaviour
{
	public Texture2D image;
	
	private float x;
	private float y;
	private float width;
	private float height;
	
	private int rel;
	
	public GUIStyle font;
	
	private string text;
	private float font_size;
	
	public GameObject sound_fast_message;
	private GameObject my_sound_fast_message;
	private float sound_value;
	
	private int message_rel;
	
	public fast_message_s()
	{
	}
	
	public virtual void Start()
	{
		this.height = Screen.height * 0.07f;
		this.width = this.height * 5;
		this.y = Screen.height * 0.5f;
		this.x = -this.width;
		text = "Attack Bonus!";
		rel = 410;
		
		font_size = Screen.height * 0.001f;
		
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
	}
	
	public virtual void FixedUpdate()
	{
		if (message_rel < 10)
		 message_rel++;
		//********************
		if (rel < 400)
		 rel++;
		//********************
		if (rel < 400)
		{
			this.height = Screen.height * 0.07f;
			this.width = this.height * 5;
			this.y = Screen.height * 0.5f;
			
			
			// For ticks 0 to 99, x eases toward 0; it holds until tick 300, then eases back toward
			// -width.
			if (rel < 100)
			 x -= x / 10;
			if (rel > 300)
			 this.x -= (x - -this.width) / 10;
			
			font_size = Screen.height * 0.001f;
		}
	}
	
	public virtual void OnGUI()
	{
		if (rel < 400)
		{
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image);
			// Only the label is scaled, since the texture is drawn first; a screen height of 720
			// gives a scale of 0.72 about the banner centre.
			GUIUtility.ScaleAroundPivot(new Vector2(font_size, font_size), new Vector2(this.x + (this.width / 2), this.y + (this.height / 2)));
			GUI.Label(new Rect(this.x, this.y, this.width, this.height), text, font);
		}
	}
	
	public virtual void set_fast_text(string value)
	{
		// A call within 10 ticks of the last sound still changes the text and restarts the slide,
		// but plays no new sound.
		if (message_rel == 10)
		{
			message_rel = 0;
			my_sound_fast_message = ((GameObject) UnityEngine.Object.Instantiate(sound_fast_message, transform.position, Quaternion.identity));
			((AudioSource) my_sound_fast_message.GetComponent(typeof(AudioSource))).volume = sound_value;
		}
		
		UnityEngine.Object.Destroy(my_sound_fast_message, 1);
		text = value;
		rel = 0;
	}
	
	public virtual void refresh_volume()
	{
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
	}
	
	public virtual void Main()
	{
	}
}
