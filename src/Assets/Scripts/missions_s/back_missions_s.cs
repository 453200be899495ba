/*
 * Shows two panels that slide in from the right edge: total score near the bottom, and money with
 * a dollar sign and thousands commas near the top. Start sums the per-event scores from
 * PlayerPrefs, saves the sum as total_score, and reads money and language. FixedUpdate recomputes
 * the panel geometry and the easing slide offset, and OnGUI draws from those fields. update_money
 * rereads money. On quit, a file named play.url in the folder above the data folder is started if
 * it exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class back_missions_s : MonoBehaviour
{
	private int i;

	public Texture2D black_line;

	private float money;

	private float score;

	public GUIStyle font;

	public GUIStyle font_shadow;

	public GUIStyle font2;

	public GUIStyle font2_shadow;

	private float font_size;

	private float font_size2;

	public GUIStyle font3;

	public GUIStyle font3_shadow;

	private float alpha;

	private int alpha_rel;

	private string text;

	public Texture2D text_back;

	public Texture2D text_back_upper;

	private float back_x;

	private float back_y;

	private float back_width;

	private float back_height;

	private float back_x2;

	private float back_y2;

	private float back_width2;

	private float back_height2;

	private float back_xB;

	private float back_yB;

	private float back_widthB;

	private float back_heightB;

	private float back_x2B;

	private float back_y2B;

	private float back_width2B;

	private float back_height2B;

	private float add_slide;

	private string path;

	private string language;

	private int step;

	public back_missions_s()
	{
	}

	public virtual void Start()
	{
		// Walks back from the end of dataPath until the character just cut off is '/', leaving
		// path as the parent directory: "/a/b/Data" ends as "/a/b".
		for (int i = 0; i < Application.dataPath.Length; i++)
		{
			path = Application.dataPath.Substring(0, Application.dataPath.Length - i - 1);
			if (Application.dataPath.Substring(Application.dataPath.Length - i - 1, 1) == "/")
			{
				break;
			}
		}
		money = PlayerPrefs.GetInt("money");
		font_size = 1000f;
		add_slide = Screen.height * 0.5f;
		// Sums the keys score_for_event0 to score_for_event29, skipping any that hold "NOTHING";
		// the float total is truncated when saved.
		for (int i = 0; i < 30; i++)
		{
			if (PlayerPrefs.GetString("score_for_event" + i) != "NOTHING")
			{
				score += UnityBuiltins.parseFloat(PlayerPrefs.GetString("score_for_event" + i));
			}
		}
		PlayerPrefs.SetInt("total_score", (int)score);
		language = PlayerPrefs.GetString("language");
	}

	public virtual void FixedUpdate()
	{
		step++;
		// These are scale factors against reference heights of 1000 and 1300 px: at 1300 px they
		// are 1.3 and 1.
		font_size = Screen.height / 1000f;
		font_size2 = Screen.height / 1300f;
		alpha_rel++;
		// After set_text, alpha holds for 100 fixed steps, then drops by 0.05 per step.
		if (alpha_rel > 100)
		{
			alpha -= 0.05f;
		}
		back_width = Screen.height * 0.4f;
		back_height = Screen.height * 0.1f;
		back_x = Screen.width - back_width;
		back_y = Screen.height * 0.785f;
		back_width2 = Screen.height * 0.3f;
		back_height2 = Screen.height * 0.07f;
		back_x2 = Screen.width - back_width2;
		back_y2 = Screen.height * 0.884f;
		// Moving y to the bottom edge and negating the height draws text_back_upper flipped
		// vertically over the same area; the money panel below does the same with its larger
		// texture.
		back_y2 += back_height2;
		back_height2 = -back_height2;
		back_widthB = Screen.height * 0.4f;
		back_heightB = Screen.height * 0.1f;
		back_xB = Screen.width - back_widthB;
		back_yB = Screen.height * 0.11f;
		back_width2B = Screen.height * 0.3f;
		back_height2B = Screen.height * 0.07f;
		back_x2B = Screen.width - back_width2B;
		back_y2B = Screen.height * 0.042f;
		back_yB += back_heightB;
		back_heightB = -back_height;
		back_x += add_slide;
		back_x2 += add_slide;
		back_xB += add_slide;
		back_x2B += add_slide;
		// The slide offset starts at half the screen height and keeps 95% each step: at 1080 px it
		// goes 540, 513, 487.35 and so on, so the panels ease in toward the right edge.
		add_slide -= add_slide / 20f;
	}

	public virtual void OnGUI()
	{
		GUI.depth = 1000;
		GUI.color = new Color(0.9f, 0.9f, 0.9f, 1f);
		GUI.DrawTexture(new Rect(back_x, back_y, back_width, back_height), text_back);
		GUI.DrawTexture(new Rect(back_x2, back_y2, back_width2, back_height2), text_back_upper);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		// Each label is scaled about its own panel's centre, and the matrix is reset afterwards so
		// the next panel is not affected.
		GUIUtility.ScaleAroundPivot(new Vector2(font_size, font_size), new Vector2(back_x + back_width / 2f, back_y + back_height / 2f));
		GUI.Label(new Rect(back_x, back_y, back_width, back_height), score.ToString(), font);
		GUI.matrix = Matrix4x4.identity;
		if (language == "eng")
		{
			GUIUtility.ScaleAroundPivot(new Vector2(font_size2, font_size2), new Vector2(back_x2 + back_width2 / 2f, back_y2 + back_height2 / 2f));
			GUI.Label(new Rect(back_x2, back_y2, back_width2, back_height2), "Total Score", font);
			GUI.matrix = Matrix4x4.identity;
		}
		else
		{
			GUIUtility.ScaleAroundPivot(new Vector2(font_size2, font_size2), new Vector2(back_x2 + back_width2 / 2f, back_y2 + back_height2 / 2f));
			GUI.Label(new Rect(back_x2, back_y2, back_width2, back_height2), "Общий счёт", font);
			GUI.matrix = Matrix4x4.identity;
		}
		GUI.color = new Color(0.9f, 0.9f, 0.9f, 1f);
		GUI.DrawTexture(new Rect(back_xB, back_yB, back_widthB, back_heightB), text_back);
		GUI.DrawTexture(new Rect(back_x2B, back_y2B, back_width2B, back_height2B), text_back_upper);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		GUIUtility.ScaleAroundPivot(new Vector2(font_size, font_size), new Vector2(back_xB + back_widthB / 2f, back_yB + back_heightB / 2f));
		GUI.Label(new Rect(back_xB, back_yB, back_widthB, back_heightB), convert_to_money((int)money), font2);
		GUI.matrix = Matrix4x4.identity;
		GUIUtility.ScaleAroundPivot(new Vector2(font_size2, font_size2), new Vector2(back_x2B + back_width2B / 2f, back_y2B + back_height2B / 2f));
		if (language == "eng")
		{
			GUI.Label(new Rect(back_x2B, back_y2B, back_width2B, back_height2B), "Money", font2);
		}
		else
		{
			GUI.Label(new Rect(back_x2B, back_y2B, back_width2B, back_height2B), "Деньги", font2);
		}
		GUI.matrix = Matrix4x4.identity;
	}

	public virtual void set_text(string value)
	{
		text = value;
		alpha = 0.8f;
		alpha_rel = 0;
	}

	public virtual void update_money()
	{
		money = PlayerPrefs.GetInt("money");
	}

	public virtual string convert_to_money(int value)
	{
		// Builds the digits in reverse with a comma after every third one unless it is the last,
		// then reverses back. 1234567 gives "765,432,1" and then "$1,234,567"; 123456 gets no
		// trailing comma and gives "$123,456".
		string digits = value.ToString();
		string reversed = string.Empty;
		string result = string.Empty;
		int group_count = 0;
		// The class field i is used as the loop counter.
		i = 0;
		while (i < digits.Length)
		{
			reversed = reversed + digits.Substring(digits.Length - 1 - i, 1);
			group_count++;
			if (group_count == 3)
			{
				group_count = 0;
				if (digits.Length > 3 && digits.Length - 1 != i)
				{
					reversed += ",";
				}
			}
			i++;
		}
		i = 0;
		while (i < reversed.Length)
		{
			result += reversed.Substring(reversed.Length - 1 - i, 1);
			i++;
		}
		result = "$" + result;
		return result;
	}

	public virtual void OnApplicationQuit()
	{
		// Uses the path worked out in Start, so play.url is looked for beside the data folder, not
		// inside it.
		if (File.Exists(path + "/" + "play.url"))
		{
			Process process = new Process();
			process.StartInfo.FileName = path + "/" + "play.url";
			process.Start();
		}
	}

	public virtual void Main()
	{
	}
}
