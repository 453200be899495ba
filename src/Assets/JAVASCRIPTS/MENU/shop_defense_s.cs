/*
 * Draws one stat bar in the shop's top-right corner, in the third row, whose fill follows the car
 * index that shop_camera_s writes into car_mesh_number. Each frame, Update recomputes the value
 * and a layout sized from the screen height. OnGUI then draws a background, a horizontally scaled
 * fill and a localized caption texture over it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class shop_defense_s : UnityEngine.MonoBehaviour {
    public Texture2D image_back;
    public Texture2D image_up;
    public Texture2D text;
    public Texture2D text_rus;
    private float width;
    private float height;
    private float x;
    private float y;
    private float width2;
    private float height2;
    private float x2;
    private float y2;
    private float one_pix;
    public float max_value;
    public float curr_value;
    private float scale;
    private float lvl_armor;
    public float car_mesh_number;
    private float armor;
    private string language;

    public virtual void Start() => this.language = PlayerPrefs.GetString("language");

    public virtual void Update()
    {
        // Adds 0.4 per car index, so index 3 gives 1.2. Index 0 gives 0, which is replaced below
        // by 0.1 so the bar still shows a sliver.
        this.armor = 1f;
        this.armor += this.car_mesh_number * 0.4f;
        this.curr_value = this.armor - 1f;
        // The bar is 4.6% of the screen height tall, eight times as wide and right-aligned with a
        // margin of half its height; at 1000 pixels high that is 46 by 368 with a 23-pixel margin.
        this.height = Screen.height * 0.046f;
        this.width = this.height * 8f;
        this.one_pix = this.height * 0.5f;
        this.x = Screen.width - this.width - this.one_pix;
        this.y = this.one_pix + this.height * 2f;
        this.height2 = Screen.height * 0.046f;
        this.width2 = this.height2 * 8f;
        this.one_pix = this.height2 * 0.5f;
        this.x2 = Screen.width - this.width2 - this.one_pix / 2f;
        // The fill sits inside the background, inset half a margin at left and right and about 0.4
        // of a margin at top and bottom.
        this.y2 = this.height * 2f + this.one_pix * 1.4f;
        this.width2 -= this.one_pix;
        this.height2 -= this.one_pix * 0.82f;
        if (this.curr_value == 0f)
            this.curr_value = 0.1f;
        // The fill spans the full width when curr_value equals the inspector max_value.
        this.scale = this.curr_value / this.max_value;
        this.y += this.one_pix * 3f;
        this.y2 += this.one_pix * 3f;
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_back);
        if (this.scale > 0f)
        {
            // Shrinks the fill horizontally around its own top-left corner so it empties toward
            // the left; the matrix is reset before the caption so the caption is not squashed.
            GUIUtility.ScaleAroundPivot(new Vector2(this.scale, 1f), new Vector2(this.x2, this.y2));
            GUI.DrawTexture(new Rect(this.x2, this.y2, this.width2, this.height2),
                this.image_up);
        }

        GUI.matrix = Matrix4x4.identity;
        if (this.language == "eng")
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.text);
        else
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height),
                this.text_rus);
    }

    public virtual void Main()
    {
    }
}
