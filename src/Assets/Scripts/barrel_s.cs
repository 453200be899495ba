/*
 * Pushes its object's rigidbody upward with a sound when up is called, and sets that sound's
 * volume from the saved sound setting.
 */
using System;
using UnityEngine;

[Serializable]
public class barrel_s : MonoBehaviour
{
	public float power = 1000;

	public virtual void Start()
	{
		change_volume();
	}

	public virtual void up(float speed)
	{
		((Rigidbody)GetComponent(typeof(Rigidbody))).AddForce(new Vector3(0, speed * power, 0));
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
	}

	/// <summary>
	/// The saved value is divided by 100, so a saved 50 gives volume 0.5.
	/// </summary>
	public virtual void change_volume()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).volume = PlayerPrefs.GetFloat("sound_value") / 100f;
	}
}
