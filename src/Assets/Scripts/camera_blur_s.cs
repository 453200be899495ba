/*
 * Switches the assigned blur behaviour on or off through blur_on and blur_off.
 */
using System;
using UnityEngine;

[Serializable]
public class camera_blur_s : MonoBehaviour
{
	public Behaviour blur;

	public virtual void blur_on()
	{
		blur.enabled = true;
	}

	public virtual void blur_off()
	{
		blur.enabled = false;
	}
}
