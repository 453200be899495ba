using UnityEngine;

[System.Serializable]
public class debug_info_s : MonoBehaviour {

    public GUIStyle font;

    public virtual void Start() {
        // empty function declaration to give this class a method -> you can turn the game object checkbox on/off
    }

    public virtual void FixedUpdate() {
    }

    public virtual void OnGUI() {
        // Draws static help text over the whole screen.
        GUI.Label(new Rect(0f, 0f, Screen.width, Screen.height), "debug info:\nS+D+F11 = cheat mode\nS+D+F12 = clear memory", font);
    }
}
