/*
 * Sets its AudioSource volume to the saved music setting divided by 100, and sound_down lowers it
 * to 30 percent of that.
 */
using System;
using UnityEngine;

[Serializable]
public class music_controller_s : MonoBehaviour
{
	public virtual void Start()
	{
		change_volume();
	}

	public virtual void change_volume()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).volume = PlayerPrefs.GetFloat("music_value") / 100f;
	}

	public virtual void sound_down()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).volume = PlayerPrefs.GetFloat("music_value") / 100f * 0.3f;
	}
}
