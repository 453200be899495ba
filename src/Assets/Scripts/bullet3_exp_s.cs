/*
 * Short explosion effect that grows every physics step while its inner ball spins and fades out.
 * alpha drops by 0.07 per step from 1, so both renderers are hidden on step 15, when alpha reaches
 * -0.05; ball2 keeps a fixed 0.8 alpha until then.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet3_exp_s : MonoBehaviour
{
	public GameObject ball;

	public GameObject ball2;

	private float alpha = 1f;

	private float alpha2 = 1f;

	private Renderer ball_render;

	private Renderer ball2_render;

	public bullet3_exp_s()
	{
	}

	public virtual void Start()
	{
		// Renderers are cached here, because FixedUpdate sets their material colours every step.
		ball_render = (Renderer)ball.GetComponent(typeof(Renderer));
		ball2_render = (Renderer)ball2.GetComponent(typeof(Renderer));
	}

	public virtual void FixedUpdate()
	{
		ball.transform.Rotate(8f, 8f, 8f);
		ball_render.material.SetColor("_TintColor", new Color(1f, 1f, 1f, alpha));
		ball2_render.material.SetColor("_Color", new Color(1f, 1f, 1f, 0.8f));
		// Scale grows by 0.3 on each axis per step: 1, 1.3, 1.6 and so on.
		transform.localScale = transform.localScale + new Vector3(0.3f, 0.3f, 0.3f);
		alpha -= 0.07f;
		if (!(alpha > 0f))
		{
			ball_render.enabled = false;
			ball2_render.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
