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
}
