using UnityEngine;

[System.Serializable]
public class process_text_s : MonoBehaviour {

    public GUIStyle font;
    private float x;
    private float y;
    private float width;
    private float height;
    private string text = "sdfsdf";
    private float font_size = 500;

    public virtual void Start() {
        // empty function declaration to give this class a method -> you can turn the game object checkbox on/off
    }

    public virtual void FixedUpdate() {
        x = 0;
        y = Screen.height * 0.9f;
        width = Screen.width;
        height = Screen.height * 0.1f;
    }

    public virtual void OnGUI() {
        // Scales GUI by Screen.height / 500 around a pivot near the bottom centre. On a
        // 1000-pixel-tall screen the label draws at 2x.
        GUIUtility.ScaleAroundPivot(new Vector2(Screen.height / font_size, Screen.height / font_size), new Vector2((float)(Screen.width / 2), Screen.height * 0.95f));
        GUI.Label(new Rect(x, y, width, height), text, font);
    }
}
