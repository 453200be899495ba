/*
 * Shows up to two full-screen splash images loaded from a splash folder next to the data folder,
 * fades a black overlay in and out around them, then loads scene_base. Pressing space skips
 * straight to scene_base. Start finds the parent directory and loads the images. Update advances a
 * step counter and the overlay alpha on each frame. OnGUI draws the current image under the black
 * overlay. On quit, the script opens play.url from the same parent directory if that file exists.
 */
using System;
using System.Diagnostics;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ixvotra_splash_script : MonoBehaviour
{
	private Texture2D splash1;
	private Texture2D splash2;
	public Texture2D black;
	private float step;
	private int splash1_exists;
	private int splash2_exists;
	private float alpha;
	private string path;
	public ixvotra_splash_script()
	{
		alpha = 1f;
	}
	public virtual void Start()
	{
		// Scans dataPath backwards for its last '/'; path keeps the text before it. For example,
		// "/a/b/Data" stops at i = 4 and gives "/a/b".
		for (int i = 0; i < Extensions.get_length(Application.dataPath); i++)
		{
			path = Application.dataPath.Substring(0, Extensions.get_length(Application.dataPath) - i - 1);
			if (Application.dataPath.Substring(Extensions.get_length(Application.dataPath) - i - 1, 1) == "/")
			{
				break;
			}
		}
		print(path);
		splash1 = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file://", path), "/splash"), "/"), "splash1.jpg")).texture;
		splash2 = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file://", path), "/splash"), "/"), "splash2.jpg")).texture;
		// The existence flags are checked separately with File.Exists, and only these flags decide
		// whether OnGUI draws each texture.
		if (System.IO.File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/splash"), "/"), "splash1.jpg")))
		{
			splash1_exists = 1;
		}
		if (System.IO.File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/splash"), "/"), "splash2.jpg")))
		{
			splash2_exists = 1;
		}
	}
	public virtual void Update()
	{
		// step grows by 0.4 per frame, so the timing depends on the frame rate. The black overlay
		// fades out over steps 0–20, fades in over 80–100 and out again over 100–120, fades in
		// over 180–200, and the scene loads after 200.
		step += 0.4f;
		if (!(step >= 20f) && !(alpha <= 0f))
		{
			alpha -= 0.05f;
		}
		if (!(step <= 80f) && !(step >= 100f) && !(alpha >= 1f))
		{
			alpha += 0.05f;
		}
		if (!(step <= 100f) && !(step >= 120f) && !(alpha <= 0f))
		{
			alpha -= 0.05f;
		}
		if (!(step <= 180f) && !(step >= 200f) && !(alpha >= 1f))
		{
			alpha += 0.05f;
		}
		// On the first frame, a missing splash2 jumps straight to step 100. Adding 0.4f to 0 gives
		// exactly 0.4f, so this equality test can match.
		if (step == 0.4f && splash2_exists == 0)
		{
			step = 100f;
		}
		// Once step reaches 100, a missing splash1 pushes step past 200, so the check below loads
		// scene_base in the same frame.
		if (!(step < 100f) && splash1_exists == 0)
		{
			step = 201f;
		}
		if (!(step <= 200f))
		{
			Application.LoadLevel("scene_base");
		}
		if (Input.GetKeyDown("space"))
		{
			Application.LoadLevel("scene_base");
		}
	}
	public virtual void OnGUI()
	{
		// splash2 is shown before step 100 and splash1 after it; at exactly 100, neither is drawn.
		if (!(step >= 100f) && splash2_exists == 1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), splash2);
		}
		if (!(step <= 100f) && splash1_exists == 1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), splash1);
		}
		// The overlay alpha goes from 1 (fully black) to 0 (image fully visible). The colour is
		// reset afterwards so later GUI drawing is not tinted.
		GUI.color = new Color(1f, 1f, 1f, alpha);
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
		GUI.color = new Color(1f, 1f, 1f, 1f);
	}
	public virtual void OnApplicationQuit()
	{
		// Process.Start hands play.url to the system, which opens it with the program associated
		// with that file type.
		if (System.IO.File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/"), "play.url")))
		{
			Process process = new Process();
			process.StartInfo.FileName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/"), "play.url");
			process.Start();
		}
	}
	public virtual void Main()
	{
	}
}
