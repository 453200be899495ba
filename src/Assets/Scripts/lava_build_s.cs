/*
 * Scrolls this object's texture downward by 0.005 per physics step to animate the lava surface.
 */
using System;
using UnityEngine;

[Serializable]
public class lava_build_s : MonoBehaviour
{
	private Renderer my_rend;

	private float offset;

	public lava_build_s()
	{
	}

	public virtual void Start()
	{
		my_rend = (Renderer)gameObject.GetComponent(typeof(Renderer));
	}

	public virtual void FixedUpdate()
	{
		offset -= 0.005f;
		my_rend.material.mainTextureOffset = new Vector2(1f, offset);
	}

	public virtual void Main()
	{
	}
}
