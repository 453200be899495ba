/*
 * Spins this object 5 degrees about its local z axis on every physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class light_rotate_s : MonoBehaviour
{
	public light_rotate_s()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		transform.Rotate(0f, 0f, 5f);
	}

	public virtual void Main()
	{
	}
}
