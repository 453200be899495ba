/*
 * Shows the player's money in a top-right panel. The value is read from PlayerPrefs once at Start
 * and formatted by convert_to_money. It is drawn twice, a shadow offset by 5 and 4 pixels and then
 * the main text. The layout mirrors the missions button's size and margin on the opposite side.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class money_back_s : MonoBehaviour
{
    public Texture2D button_image;
    
    [HideInInspector]
    public float x;
    
    [HideInInspector]
    public float y;
    
    [HideInInspector]
    public float width;
    
    [HideInInspector]
    public float height;
    
    public GUIStyle font;
    
    public GUIStyle font_shadow;
    
    public float money;
    
    internal float size;
    
    internal int i;

    public virtual void Main()
    {
    }

    public money_back_s()
    {
    }

    public virtual void Start()
    {
        size = 1000;
        // The stored integer is kept as a float and cast back to int when drawn.
        money = PlayerPrefs.GetInt("money");
    }

    public virtual void Update()
    {
        y = Screen.height * -0.02400001f;
        height = Screen.height * 0.1f;
        width = height * 2.9f;
        // Example at Screen.height 1000: width 290, and the right margin is 290 / 4.5 ≈ 64.4 px.
        x = Screen.width - width - width / 4.5f;
    }

    public virtual void OnGUI()
    {
        GUI.color = new Color(1, 1, 0.8f, 1);
        GUI.DrawTexture(new Rect(x, y, width, height), button_image);
        // Text is scaled by Screen.height/1000 around a point slightly below the panel centre.
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / size, Screen.height / size), new Vector2(x + width / 2, y + height / 2.3f));
        GUI.Label(new Rect(x + 5, y + 4, width, height), convert_to_money((int)money), font_shadow);
        GUI.Label(new Rect(x, y, width, height), convert_to_money((int)money), font);
    }

    /// <summary>
    /// Copies the digits in reverse, adding a comma after every third digit unless it is the last
    /// one, then reverses the result back. Example: 1234567 becomes "765,432,1", then "$1,234,567";
    /// 123456 becomes "$123,456" with no leading comma. A minus sign is copied like a digit, so
    /// -1234 becomes "$-1,234".
    /// </summary>
    public virtual string convert_to_money(int value)
    {
        string digits = value.ToString();
        string reversed = string.Empty;
        string result = string.Empty;
        int group_count = 0;
        i = 0;
        while (i < Extensions.get_length(digits))
        {
            reversed = RuntimeServices.op_Addition(reversed, digits.Substring(digits.Length - 1 - i, 1));
            group_count++;
            if (group_count == 3)
            {
                group_count = 0;
                if (digits.Length > 3 && digits.Length - 1 != i)
                {
                    reversed = RuntimeServices.op_Addition(reversed, ",");
                }
            }
            i++;
        }
        i = 0;
        for (; i < Extensions.get_length(reversed); i++)
        {
            result = RuntimeServices.op_Addition(result, reversed.Substring(reversed.Length - 1 - i, 1));
        }
        result = RuntimeServices.op_Addition("$", result);
        return result;
    }
}
