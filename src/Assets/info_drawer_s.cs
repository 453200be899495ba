/*
 * Shows a text panel near the top centre that describes a car upgrade. set_info picks the English
 * or Russian text for codes 1 to 6 and restarts a ten-frame timer. Update fades the panel in while
 * the timer runs and out afterwards, and only while Time.timeScale is 1. Start also stores the
 * folder that contains the data path. OnApplicationQuit uses it to start a play.url file there if
 * one exists.
 */
using System;
using System.Diagnostics;
using System.IO;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class info_drawer_s : MonoBehaviour
{
    public GUIStyle font;
    
    public Texture2D back;
    
    internal float x;
    
    internal float y;
    
    internal float width;
    
    internal float height;
    
    internal string text;
    
    /// <summary>
    /// Frames left at full visibility; the panel stays shown only while set_info is called again
    /// within ten Update frames.
    /// </summary>
    internal int no_message;
    
    internal float alpha;
    
    /// <summary>
    /// Reference height for text scaling: at Screen.height 500 the label is drawn at half size.
    /// </summary>
    internal float size;
    
    internal string path;
    
    internal string language;

    public virtual void Main()
    {
    }

    public info_drawer_s()
    {
    }

    public virtual void Start()
    {
        size = 1000;
        // Walks back from the end of dataPath until it reaches a '/'. For "/game/Data" the loop
        // stops at offset 4 with path "/game".
        for (int offset = 0; offset < Extensions.get_length(Application.dataPath); offset++)
        {
            path = Application.dataPath.Substring(0, Extensions.get_length(Application.dataPath) - offset - 1);
            if (Application.dataPath.Substring(Extensions.get_length(Application.dataPath) - offset - 1, 1) == "/")
            {
                break;
            }
        }
        language = PlayerPrefs.GetString("language");
    }

    public virtual void Update()
    {
        width = Screen.height * 0.5f;
        height = width / 2;
        x = Screen.width / 2 - width / 2;
        y = height / 4;
        // While timeScale is not 1 (for example, paused), the timer and fade are frozen.
        if (Time.timeScale == 1)
        {
            if (no_message > 0)
            {
                no_message--;
                // Rises 0.5 per frame, so it is fully visible after two frames; it falls 0.1 per
                // frame, fading over about ten frames.
                if (!(alpha >= 1))
                {
                    alpha = alpha + 0.5f;
                }
            }
            else
            {
                if (!(alpha <= 0))
                {
                    alpha = alpha - 0.1f;
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = -3000;
        // The background is drawn at one fifth of the text's alpha.
        GUI.color = new Color(1, 1, 1, alpha / 5);
        GUI.DrawTexture(new Rect(x, y, width, height), back);
        GUI.color = new Color(1, 1, 1, alpha);
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / size, Screen.height / size), new Vector2(x + width / 2, y + height / 2));
        GUI.Label(new Rect(x, y, width, height), text, font);
    }

    public virtual void set_info(int value)
    {
        // The timer restarts even for a code outside 1 to 6, which leaves the previous text
        // showing.
        no_message = 10;
        if (language == "eng")
        {
            if (value == 4)
            {
                text = "N2O\nTransient increase in\nmaximum velocity and acceleration.\nUse the Shift key for activation.";
            }
            if (value == 6)
            {
                text = "WEAPON\nArsenal of shots from your car.\nUse the Spacebar key for attack.";
            }
            if (value == 2)
            {
                text = "ENGINE\nIncreases the rate of\nacceleration and maximum speed.";
            }
            if (value == 1)
            {
                text = "ARMOR\nProtection from enemy shots.";
            }
            if (value == 3)
            {
                text = "ABSORBER\nYou can fall from a great height\n without loss of speed. Reduces\nthe slowdown from collisions.";
            }
            if (value == 5)
            {
                text = "TIRES\nReduces skidding, and makes\nit easy to turn at high speed.";
            }
        }
        else
        {
            if (value == 4)
            {
                text = "НИТРО\nВременно улучшает разгон и\nмаксимальную скорость машины.\nИспользуйте клавишу SHIFT\nдля активации.";
            }
            if (value == 6)
            {
                text = "ОРУЖИЕ\nКоличество ваших выстрелов.\nИспользуйте SPACE для атаки.";
            }
            if (value == 2)
            {
                text = "МОТОР\nУвеличивает разгон и\nмаксимальную скорость машины.";
            }
            if (value == 1)
            {
                text = "БРОНЯ\nПовышает защиту машины\nпротив вражеских выстрелов.";
            }
            if (value == 3)
            {
                text = "ПРУЖИНЫ\nПозволяют падать с большой\nвысоты и врезаться в препятствия\nбез снижения скорости.";
            }
            if (value == 5)
            {
                text = "ШИНЫ\nУлучшают сцепление с дорогой\nи позволяют легче входить в\nповороты на большой скорости.";
            }
        }
    }

    public virtual void OnApplicationQuit()
    {
        // If play.url exists in the parent folder of the data path, it is started as a process
        // when the application quits.
        if (File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/"), "play.url")))
        {
            Process process = new Process();
            process.StartInfo.FileName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(path, "/"), "play.url");
            process.Start();
        }
    }
}
