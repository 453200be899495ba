/*
 * Draws one podium plate in the right part of the screen with a name label sized to the screen
 * height. set_first stores the text it receives, such as the names score_drawer_s sends by
 * SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class board_third_place_s : MonoBehaviour {

    public Texture2D image;
    public GUIStyle font;
    private float x;
    private float y;
    private float width;
    private float height;
    private string text;
    private float font_size = 1000;

    public virtual void Start() {
        // empty function declaration to give this class a method -> you can turn the game object checkbox on/off
    }

    public virtual void FixedUpdate() {
        width = Screen.height * 0.25f;
        height = width;
        x = Screen.width - Screen.width * 0.05f - width;
        y = Screen.height * 0.45f ;
    }

    public virtual void OnGUI() {
        GUI.DrawTexture(new Rect(x, y, width, height), image);
        // Scales the label, but not the image drawn before it, by Screen.height/1000 around the
        // plate's centre.
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2(x + width / 2, y + height / 2));
        GUI.Label(new Rect(x, y, width, height), text, font);
    }

    public virtual void set_first(string value) {
        text = value;
    }
}
