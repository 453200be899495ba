/*
 * Draws a square HUD button in the bottom-left corner whose fill frame follows the player car's
 * shot value, plus a localized hint strip above it. Update recomputes the layout from the screen
 * height each frame and picks the fill frame. After a five-frame warm-up, it tests touches and the
 * mouse against the button and calls press, which is empty here. FixedUpdate pulses the hint alpha
 * from player_car_s.button_rel while a closest enemy is set and shots remain. In scene7 and
 * scene13 the button is dimmed and the hint is not drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class button_attack_s : MonoBehaviour
{
	public Texture2D[] scales;
	
	public Texture2D image_on_back;
	public Texture2D image_on_up;
	public Texture2D image_item;
	public Texture2D text;
	public Texture2D text_rus;
	
	public Texture2D[] prices;
	public int[] prices_int;
	
	[HideInInspector]
	public float touch_x;
	[HideInInspector]
	public float touch_y;
	
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float height;
	[HideInInspector]
	public float mask_width;
	[HideInInspector]
	public float mask_height;
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	[HideInInspector]
	public float mask_x;
	[HideInInspector]
	public float mask_y;
	private float scale;
	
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
	public float value;
	
	private float one_pix;
	
	private int car_number;
	
	private money_back_s money_s;
	
	private player_car_s player_s;
	private int allow_weapon;
	
	public Texture2D spacebar_image;
	public Texture2D spacebar_image_rus;
	
	private float spacebar_alpha;
	
	private int rel;
	private string language;
	
	public button_attack_s()
	{
		// There are 17 fill frames, so curr_scale, which is capped at 16, stays a valid index for
		// non-negative values.
		this.scales = new Texture2D[17];
		this.scale = 1;
		this.allow_weapon = 1;
	}
	
	public virtual void Start()
	{
		this.language = PlayerPrefs.GetString("language");
		this.width = Screen.width * 0.12f;
		this.height = Screen.height * 0.2f;
		// Width is replaced by height, so the button is square; the Screen.width-based value is
		// discarded.
		this.width = this.height;
		this.one_pix = this.width * 0.1f;
		
		this.x = one_pix;
		this.y = one_pix;
		
		this.mask_width = this.width;
		this.mask_height = this.height;
		
		this.mask_x = this.x;
		this.mask_y = this.y;
		
		
		// The mask equals the button size here, so these branches do not run; a mask 20 px wider
		// would shift mask_x left by 10 to stay centred.
		if (mask_width != width)
		{
			float temp = mask_width - width;
			
			mask_x -= temp / 2;
		}
		if (mask_height != height)
		{
			float temp = mask_height - height;
			
			mask_y -= temp / 2;
		}
		
		player_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
		
		// allow_weapon 0 dims the button and hides the hint in OnGUI.
		if (Application.loadedLevelName == "scene7" || Application.loadedLevelName == "scene13")
		 allow_weapon = 0;

	}
	
	public virtual void Update()
	{
		value = player_s.shot;
		
		one_pix = Screen.height * 0.02f;
		
		this.width = Screen.height * 0.2f;
		this.height = this.width;
		
		this.x = one_pix;
		this.y = (Screen.height - this.height) - one_pix;
		this.mask_width = this.width;
		this.mask_height = this.height;
		this.mask_x = this.x;
		this.mask_y = this.y;
		//************************************
		this.curr_scale = this.value * 1.6f;
		if (!(this.curr_scale <= 16))
		{
			this.curr_scale = 16;
		}
		// Input is ignored for the first five Update calls; time then stays at 5.
		if (this.time < 5)
		{
			this.time++;
		}
		if (this.time == 5)
		{
			this.mouse_x = Input.mousePosition.x;
			this.mouse_y = Screen.height - Input.mousePosition.y;
			
			// activate latches to 1 on the first began touch and is never cleared, so every touch
			// is tested from then on.
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					this.activate = 1;
				}
			}
			else
			{
				this.scale = 1;
			}
			
			if (this.activate == 1)
			{
				i = 0;
				
				while (i < Input.touchCount)
				{
					touch_x = Input.GetTouch(i).position.x;
					touch_y = Screen.height - Input.GetTouch(i).position.y;
					
					// Touch y is flipped to GUI coordinates, and the strict bounds exclude the
					// edges.
					if (touch_x > mask_x && touch_x < mask_x + mask_width && touch_y > mask_y && touch_y < mask_y + mask_height)
					{
						print("pressed");
						// Only the first frame of a touch fires press, so holding a finger down
						// does not repeat it.
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						{
							press();
						}
					}
				++i; }
			}
			
			// Mouse hit test in GUI coordinates; when the cursor is inside, return skips the scale
			// reset below.
			if (!((Screen.height - Input.mousePosition.y) <= this.y))
			{
				if (!((Screen.height - Input.mousePosition.y) >= this.y + this.height))
				{
					if (!(Input.mousePosition.x <= this.x))
					{
						if (!(Input.mousePosition.x >= this.x + this.width))
						{
							
							if (Input.GetMouseButton(0))
							{
							}
							if (Input.GetMouseButtonDown(0))
							{
								this.press();
							}
							return;
						}
					}
				}
			}
			this.scale = 1;
			
		}
		
		
	}
	
	public virtual void FixedUpdate()
	{
		if (player_s.closed_enemy != null)
		{
			if (player_s.shot > 0)
			{
				// The hint fades in by 0.05 per tick while button_rel is under 20, fades out from
				// 20, and is forced to 0 at 40; alpha is not clamped.
				if (player_s.button_rel < 20)
				{
					spacebar_alpha += 0.05f;
				}
				else
				{
					spacebar_alpha -= 0.05f;
				}
				
				if (player_s.button_rel == 40)
				{
					spacebar_alpha = 0;
				}
			}
			else
			{
				
				spacebar_alpha = 0;
			}
		}
		else
		{
			spacebar_alpha = 0;
		}
	}
	
	public virtual void OnGUI()
	{
		if (allow_weapon == 0)
		 GUI.color = new Color(1,1,1,0.6f);
		
		// The matrix is reset first, so the scale from the previous OnGUI call does not compound;
		// the pivot is the button centre.
		GUI.matrix = Matrix4x4.identity;
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(this.x + (this.width / 2), this.y + (this.height / 2)));
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_on_back);
		// Layers are drawn back to front: background, fill frame, overlay, item icon, then
		// caption.
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.scales[((int) this.curr_scale)]);
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_on_up);
		GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_item);
		
		// Any language other than "eng", including an unset empty value, uses the _rus textures.
		if (language == "eng")
		{
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.text);
		}
		else
		{
			GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.text_rus);
		}
		if (allow_weapon == 1)
		{
			GUI.color = new Color(1,1,1,spacebar_alpha);
			if (language == "eng")
			{
				// The hint strip is one sixth of the button height and sits directly above the
				// button.
				GUI.DrawTexture(new Rect(this.x, this.y - height / 6, this.width, height / 6), this.spacebar_image);
			}
			else
			{
				GUI.DrawTexture(new Rect(this.x, this.y - height / 6, this.width, height / 6), this.spacebar_image_rus);
			}
		}		
	}
	
	public virtual void press()
	{
	}
	
	public virtual void Main()
	{
	}
}
