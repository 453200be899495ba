/*
 * Draws a full-screen background at GUI depth 0, using the English texture when the saved language
 * is "eng" and the other texture otherwise.
 */
using UnityEngine;

[System.Serializable]
public class final_back_s : MonoBehaviour
{
	public Texture2D back;
	public Texture2D back_rus;
	string language;
	public virtual void Start () 
	{
		language=PlayerPrefs.GetString("language");
	}
	public virtual void FixedUpdate () 
	{
	}
	public virtual void OnGUI () 
	{
		GUI.depth=0;
		if(language=="eng")
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),back);
		else
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),back_rus);
	}
}
