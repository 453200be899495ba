/*
 * Draws an animated backdrop with three layers: a full-screen image, a second copy that zooms out
 * and fades in, and a square texture spinning over the centre. Every 500 fixed steps the second
 * copy jumps to 1.5x zoom and settles back to 1x. FixedUpdate advances the animation state, Update
 * sizes the square from the current screen, and OnGUI draws all three layers from that state.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class anim_back_s : MonoBehaviour
{
	public Texture2D image;

	public Texture2D round;

	private float scale;

	private float alpha;

	private float x;

	private float y;

	private float width;

	private float height;

	private float round_scale;

	private float round_alpha;

	private float angle;

	private int image_rel;

	private int round_rel;

	public virtual void Start()
	{
		scale = 1f;
		round_scale = 1f;
		// The counter starts at 490 of its 500-step cycle, so the first zoom pulse begins after
		// ten fixed steps.
		image_rel = 490;
		round_rel = 390;
	}

	public virtual void Update()
	{
		// The square is 45% of screen height and centred; at 1920x1080 it is 486 px wide with its
		// corner at (717, 297).
		width = Screen.height * 0.45f;
		height = width;
		x = Screen.width / 2 - width / 2f;
		y = (float)(Screen.height / 2) - height / 2f;
	}

	public virtual void FixedUpdate()
	{
		angle -= 0.3f;
		image_rel++;
		if (image_rel == 500)
		{
			image_rel = 0;
			scale = 1.5f;
			alpha = 0f;
		}
		// The zoom shrinks by 0.001 per step, so 1.5 reaches 1 in about 500 steps, just as the
		// next reset hits; alpha only climbs to about 0.5 in that time.
		if (!(scale <= 1f))
		{
			scale -= 0.001f;
			if (!(scale >= 1f))
			{
				scale = 1f;
			}
		}
		if (!(alpha >= 1f))
		{
			alpha += 0.001f;
		}
		if (!(round_scale >= 10f))
		{
			round_scale += 0.01f;
		}
		if (!(round_alpha <= 0f))
		{
			round_alpha -= 0.0001f;
		}
		round_rel++;
		if (round_rel == 400)
		{
			round_rel = 0;
			round_scale = 1f;
			round_alpha = 0.5f;
		}
		// These run every step after the pulse code, so the square is always drawn at alpha 0.6
		// and scale 5.
		round_alpha = 0.6f;
		round_scale = 5f;
	}

	public virtual void OnGUI()
	{
		GUI.depth = 2000;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), image);
		GUIUtility.ScaleAroundPivot(new Vector2(scale, scale), new Vector2(Screen.width / 2, Screen.height / 2));
		GUI.color = new Color(1f, 1f, 1f, alpha);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), image);
		// Clearing the matrix keeps the overlay's zoom from compounding with the square's rotation
		// and scale.
		GUI.matrix = Matrix4x4.identity;
		GUI.color = new Color(1f, 1f, 1f, round_alpha);
		GUIUtility.RotateAroundPivot(angle, new Vector2(Screen.width / 2, Screen.height / 2));
		GUIUtility.ScaleAroundPivot(new Vector2(round_scale, round_scale), new Vector2(Screen.width / 2, Screen.height / 2));
		GUI.DrawTexture(new Rect(x, y, width, height), round);
	}

	public virtual void Main()
	{
	}
}
