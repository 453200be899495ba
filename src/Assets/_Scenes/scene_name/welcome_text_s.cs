/*
 * Shows a localised welcome prompt and a focused text field of up to ten characters for the
 * player's name. Every physics tick, it saves that name followed by the stored name_id as
 * rating_name in PlayerPrefs. On quit, it opens play.url from the folder above the data path if
 * that file exists.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.IO;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class welcome_text_s : MonoBehaviour {

    public GUIStyle font;
    public GUIStyle font2;
    private float font_size;
    private int one_draw;
    private string player_name = "Player";
    private string language;
    private string path;
    private int i;

    public virtual void Start() {
        font_size = 500;
        language = PlayerPrefs.GetString("language");

        for (int x = 0; x < Application.dataPath.Length; x++)
        {
            path = Application.dataPath.Substring(0, Application.dataPath.Length - x - 1);

            if (Application.dataPath.Substring(Application.dataPath.Length - x - 1, 1) == "/")
                break;
        }
        
    }

    public virtual void FixedUpdate() {
        // The input font size is an eighth of the screen height, rounded up; a 1080-high screen
        // gives 135.
        font2.fontSize = (int)Mathf.Ceil(Screen.height / 8f);
        // Saved continuously, so whatever the field holds when the scene changes is what remains,
        // with name_id appended.
        PlayerPrefs.SetString("rating_name", player_name + PlayerPrefs.GetString("name_id"));
    }

    public virtual void OnGUI() {
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2)));

        if (language == "eng")
            GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Welcome to ONLINE Rating!\n\nPlease, enter your name:\n(you can't change it anymore)", font);
        else
            GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "Приветствуем Вас\nв ОНЛАЙН рейтинге!\nПожалуйста, введите имя:\n(вы не сможете поменять его больше)", font);
        GUI.matrix = Matrix4x4.identity;
        // Naming the field and focusing it on every GUI pass keeps keyboard input going to it
        // without a click.
        GUI.SetNextControlName("MyTextField");
        player_name = GUI.TextField(new Rect(Screen.width * 0.05f, Screen.height * 0.5f, Screen.width - Screen.width * 0.1f, Screen.height * 0.2f), player_name, 10, font2);
        GUI.FocusControl("MyTextField");
    }

    public virtual void OnApplicationQuit() {
        if (File.Exists(path + "/" + "play.url")) {
            Process p = new Process();
            p.StartInfo.FileName = path + "/" + "play.url";
            p.Start();
        }
    }
}
