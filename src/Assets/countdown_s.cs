/*
 * Shows one countdown step at the screen centre: a ring that spins, shrinks from three times its
 * size and fades in, with a number image scaling in on top. set_number chooses the number image
 * for 1 to 4 and spawns the matching sound object, which is destroyed after three seconds.
 * FixedUpdate advances the easing per tick. Step 4 uses faster easing, a shorter hold and a wider
 * number. Once both alphas fall below zero, the object destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class countdown_s : MonoBehaviour
{
	public Texture2D round;
	public Texture2D number1;
	public Texture2D number2;
	public Texture2D number3;
	public Texture2D number4;
	
	private Texture2D curr_image;
	
	private float round_x;
	private float round_y;
	private float round_width;
	private float round_height;
	
	private float round_scale;
	
	private float number_scale;
	
	private float alpha;
	private float alpha2;
	
	private int rel;
	
	private float angle;
	private float angle_step;
	
	private float last_scale;
	
	public GameObject[] sounds;
	private float sound_value;
	
	private GameObject curr_sound;
	
	public countdown_s()
	{
		this.round_scale = 3;
		this.number_scale = 0.1f;
		
		this.alpha = 0.5f;
		
		// The spin starts fast and loses a tenth of its step each tick down to a floor of 0.3; the
		// angle grows by 139.5, then 125.55, and so on.
		this.angle_step = 155;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void FixedUpdate()
	{
		// Layout is recomputed every tick, giving a square ring 90% of the screen height, centred.
		this.round_width = Screen.height * 0.9f;
		this.round_height = this.round_width;
		this.round_x = Screen.width / 2 - this.round_width / 2;
		this.round_y = Screen.height / 2 - this.round_height / 2;
		
		rel++;
		//*****************************************
		
		if (curr_image != number4)
		{
			// For the first 100 ticks, values ease toward their targets: round_scale goes from 3
			// to 1 (3, 2.8, 2.62…), alpha from 0.5 to 0.85, number_scale from 0.1 to 0.25 and
			// alpha2 from 0 to 1.
			if (rel < 100)
			{
				round_scale += (1 - round_scale) / 10;
				alpha += (0.85f - alpha) / 15;
				
				{
					angle_step -= angle_step / 10;
					
					if (!(angle_step >= 0.3f))
					{
						angle_step = 0.3f;
					}
					
					angle += angle_step;
				}
				
				number_scale += (0.25f - number_scale) / 15;
				alpha2 += (1 - alpha2) / 10;
			}
			
			// Tick 100 matches neither branch. After it, last_scale widens both images
			// horizontally while both alphas drop by 0.07 per tick.
			if (rel > 100)
			{
				last_scale += 0.1f;
				
				alpha -= 0.07f;
				alpha2 -= 0.07f;
				
				if (!(alpha >= 0) && !(alpha2 >= 0))
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		else
		{
			
			// For step 4, the divisors are halved so the easing settles within about 30 ticks.
			if (rel < 30)
			{
				round_scale += (1 - round_scale) / 5;
				alpha += (0.85f - alpha) / 7;
				
				{
					angle_step -= angle_step / 5;
					
					if (!(angle_step >= 0.3f))
					{
						angle_step = 0.3f;
					}
					
					angle += angle_step;
				}
				
				number_scale += (0.25f - number_scale) / 7;
				alpha2 += (1 - alpha2) / 5;
			}
			
			// Ticks 30 to 40 hold steady; the fade then runs at double speed.
			if (rel > 40)
			{
				last_scale += 0.1f;
				
				alpha -= 0.14f;
				alpha2 -= 0.14f;
				
				if (!(alpha >= 0) && !(alpha2 >= 0))
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
	
	public virtual void OnGUI()
	{
		
		GUI.depth = -500;
		
		GUI.color = new Color(1,1,1,alpha);
		//******************************************
		GUIUtility.RotateAroundPivot(angle, new Vector2(Screen.width / 2, Screen.height / 2));
		GUIUtility.ScaleAroundPivot(new Vector2((round_scale+last_scale), round_scale), new Vector2(Screen.width / 2, Screen.height / 2));
		GUI.DrawTexture(new Rect(this.round_x, this.round_y, this.round_width, this.round_height), this.round);
		
		// The matrix is reset so the number is scaled but not rotated with the ring.
		GUI.matrix = Matrix4x4.identity;
		//*********
		GUI.color = new Color(1,1,1,alpha2);
		
		//**************
		if (curr_image == number4)
		 GUIUtility.ScaleAroundPivot(new Vector2(number_scale*2.3f+last_scale, number_scale*1.2f), new Vector2(Screen.width / 2, Screen.height / 2));
		else
		 GUIUtility.ScaleAroundPivot(new Vector2(number_scale+last_scale, number_scale*1.4f), new Vector2(Screen.width / 2, Screen.height / 2));
		 //*********************************************
		
		//**************************
		
		GUI.DrawTexture(new Rect(this.round_x, this.round_y, this.round_width, this.round_height), this.curr_image);
		
		GUI.matrix = Matrix4x4.identity;
		//*********
	}
	
	public virtual void set_number(int value)
	{
		// The stored volume runs from 0 to 100 and is converted to the 0–1 range AudioSource uses.
		sound_value = PlayerPrefs.GetFloat("sound_value") / 100;
		
		if (value == 1)
		 curr_image = number1;
		if (value == 2)
		 curr_image = number2;
		if (value == 3)
		 curr_image = number3;
		if (value == 4)
		 curr_image = number4;
		
		// value indexes sounds at value - 1, so it must run from 1 up to the array length, or an
		// IndexOutOfRangeException is thrown.
		curr_sound = ((GameObject) UnityEngine.Object.Instantiate(sounds[value - 1], transform.position, Quaternion.identity));
		((AudioSource) curr_sound.GetComponent(typeof(AudioSource))).volume = sound_value;
		UnityEngine.Object.Destroy(curr_sound, 3);
	}
	
	public virtual void Main()
	{
	}
}
