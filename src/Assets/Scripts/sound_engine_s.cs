/*
 * Sets the attached AudioSource's volume from the saved sound_value, a 0 to 100 number scaled to 0
 * to 1 (80 gives 0.8); play_engine_start also starts playback.
 */
using System;
using UnityEngine;

[Serializable]
public class sound_engine_s : MonoBehaviour
{
	public virtual void play_engine_start()
	{
		AudioSource engine = (AudioSource)GetComponent(typeof(AudioSource));
		engine.volume = PlayerPrefs.GetFloat("sound_value") / 100f;
		engine.Play();
	}

	public virtual void refresh_volume()
	{
		((AudioSource)GetComponent(typeof(AudioSource))).volume = PlayerPrefs.GetFloat("sound_value") / 100f;
	}
}
