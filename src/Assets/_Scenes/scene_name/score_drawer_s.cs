/*
 * Collects leaderboard rows pushed in through add_name, add_score and set_rank, and draws a
 * ten-row window of names on the left and scores on the right, starting at start_i, which the
 * slider sets. Until the first name arrives, it shows a localised loading message instead. The
 * first three names are also forwarded to the first_place, second_place and third_place objects.
 * On quit, it opens a play.url file if one exists in the folder above the data path.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class score_drawer_s : MonoBehaviour {

    public GUIStyle font;
    public GUIStyle font2;
    public int line_count;
    /// <summary>
    /// There are 110 slots; start_i tops out at 90, so the window reaches index 99 at most, and
    /// add_name or add_score throws once all 110 slots are filled.
    /// </summary>
    private string[] text = new string[110];
    private string[] score = new string[110];
    private float font_size;
    private int name_count;
    private int score_count;
    private int i;
    private int cut_length;
    public int start_i;
    private int end_i;
    private string collapsed_text;
    private string collapsed_score;
    public GUIStyle font3;
    private string rank_text = string.Empty;
    private int total_score;
    private string language;
    private string path;

    public virtual void Start() {
        font_size = 600;
        total_score = PlayerPrefs.GetInt("total_score");
        text[0] = string.Empty;
        language = PlayerPrefs.GetString("language");

        // Walks back from the end of dataPath to the last '/', leaving path as the parent folder;
        // for example, "C:/Game/Game_Data" gives "C:/Game".
        for (int x = 0; x <  Application.dataPath.Length; x++)
        {
            path = Application.dataPath.Substring(0, Application.dataPath.Length - x - 1);

            if (Application.dataPath.Substring(Application.dataPath.Length - x - 1, 1) == "/")
                break;
        }
    }

    public virtual void FixedUpdate() {
    }

    public virtual void OnGUI() {
        // Names are scaled by Screen.height/600 around the left middle and scores around the right
        // middle, so each column grows from its own screen edge.
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(0f, (float)(Screen.height / 2)));
        // text[0] stays empty until add_name is first called, which switches the display from the
        // loading message to the list.
        if (text[0] != string.Empty) {
            collapsed_text = string.Empty;
            for (i = start_i;i < start_i + 10;i = i + 1)
                collapsed_text = collapsed_text + ("\n" + text[i]);
            GUI.Label(new Rect(0f, Screen.height * 0.3f, Screen.width, Screen.height * 0.3f), collapsed_text, font);
        }
        else {
            if (language == "eng")
                GUI.Label(new Rect(0f, Screen.height * 0.3f, Screen.width, Screen.height * 0.3f), "     Loading Data. Please Wait...", font);
            else
                GUI.Label(new Rect(0f, Screen.height * 0.3f, Screen.width, Screen.height * 0.3f), "              Загрузка Данных.\n         Пожалуйста, подождите...", font);
        }
        // Resetting GUI.matrix clears the previous scale so that the next column is not scaled
        // twice.
        GUI.matrix = Matrix4x4.identity;
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(Screen.width, (float)(Screen.height / 2)));
        collapsed_score = string.Empty;
        for (i = start_i;i < start_i + 10;i = i + 1)
            collapsed_score = collapsed_score + ("\n" + score[i]);
        GUI.Label(new Rect(0f, Screen.height * 0.3f, Screen.width, Screen.height * 0.3f), collapsed_score, font2);
        GUI.matrix = Matrix4x4.identity;
        if (rank_text != string.Empty) {
            GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2((float)(Screen.width / 2), Screen.height * 0.9f));
            if (language == "eng")
                GUI.Label(new Rect(0f, Screen.height * 0.8f, Screen.width, Screen.height * 0.2f), "Your Rank: " + rank_text + "\nYour Score: " + total_score, font3);
            else
                GUI.Label(new Rect(0f, Screen.height * 0.8f, Screen.width, Screen.height * 0.2f), "Ваша позиция: " + rank_text + "\nВаш счёт: " + total_score, font3);
        }
    }

    public virtual void add_name(string value) {
        // Row labels are 1-based ranks; for example, the third name added reads "3: " followed by
        // the trimmed name.
        text[name_count] = (name_count + 1) + ": " + cut_name(value);
        if (name_count == 0)
            GameObject.Find("first_place").SendMessage("set_first", cut_name(value));
        if (name_count == 1)
            GameObject.Find("second_place").SendMessage("set_first", cut_name(value));
        if (name_count == 2)
            GameObject.Find("third_place").SendMessage("set_first", cut_name(value));
        name_count++;
    }

    public virtual void add_score(int value) {
        score[score_count] = value.ToString();
        score_count++;
    }

    /// <summary>
    /// Removes everything from the last underscore onward; "bob_123" gives "bob", and a name
    /// without an underscore is returned whole.
    /// </summary>
    public virtual string cut_name(string value) {
        i = 0;
        cut_length = 0;
        for (i = value.Length;i > 0;i--)
            if (value.Substring(i - 1, 1) == "_") {
                cut_length = value.Length - i + 1;
                break;
            }
        return value.Substring(0, value.Length - cut_length);
    }

    public virtual void set_rank(string value) {
        rank_text = value;
    }

    public virtual void OnApplicationQuit() {
        if (File.Exists(path + "/" + "play.url"))
        {
            Process p = new Process();
            p.StartInfo.FileName = path + "/" + "play.url";

            p.Start();
        }

    }
}
