/*
 * Spins a round texture, a square 85% of screen height, around the screen centre at 0.3 degrees
 * per rendered frame; GUI.depth 100 places it behind GUI drawn with lower depth values.
 */
using UnityEngine;

[System.Serializable]
public class round_back_s : UnityEngine.MonoBehaviour
{
    public Texture2D round;
    private float x;
    private float y;
    private float width;
    private float height;
    private float angle;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.width = Screen.height * 0.85f;
        this.height = this.width;
        this.x = (float) (Screen.width / 2) - (this.width / 2f);
        this.y = (float) (Screen.height / 2) - (this.height / 2f);
        this.angle += 0.3f;
    }

    public virtual void OnGUI()
    {
        GUIUtility.RotateAroundPivot(this.angle, new Vector2((float) (Screen.width / 2), (float) (Screen.height / 2)));
        GUI.depth = 100;
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.round);
    }
}
