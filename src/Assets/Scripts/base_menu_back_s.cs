/*
 * Draws a full-screen background with an English or Russian title texture on top, chosen by the
 * language key in PlayerPrefs. The key is read in Start, again on the first Update, and whenever
 * update_lang is sent. On quit it opens a play.url file from the folder above the data path if
 * that file exists.
 */
using UnityEngine; 

[System.Serializable]
public class base_menu_back_s : MonoBehaviour
{
	public Texture2D back;
	private string path;
	public Texture2D title_eng;
	public Texture2D title_rus;
	private string language;
	private int one_load=0;
	

	void Start ()
	{
		// Walks back from the end of dataPath to the last slash, leaving path as dataPath minus
		// its final segment; for example, /game/app_Data becomes /game.
		for(int i=0;i< Application.dataPath.Length;i++)
		{
			 path=Application.dataPath.Substring(0,Application.dataPath.Length-i-1);
			if(Application.dataPath.Substring(Application.dataPath.Length-i-1,1)=="/")
			{
				break;
			}
		}
	language=PlayerPrefs.GetString("language");
	}	

	void Update ()
	{
	if(one_load==0)
		{
						one_load=1;
						language=	PlayerPrefs.GetString("language");
					}
	}
	
	void OnGUI ()
	{
				   // Depth 1000 puts this behind the menu rows, which draw at -500, since lower
				   // depth draws in front.
				   GUI.depth = 1000;
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),back);
// Any value other than eng, including an unset key, shows the Russian title.
if(language=="eng")			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),title_eng);
else						GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),title_rus);
	}

	public void update_lang()
	{
	language=	PlayerPrefs.GetString("language");
	}
	void OnApplicationQuit()
	{
		if(System.IO.File.Exists(path+"/"+"play.url"))
		{
	System.Diagnostics.Process proc=new System.Diagnostics.Process();
proc.StartInfo.FileName=path+"/"+"play.url";
proc.Start();
		}
	}

}
