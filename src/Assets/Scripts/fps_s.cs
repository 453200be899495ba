/*
 * Measures frames per second. Each frame it adds the instant rate timeScale/deltaTime. Every
 * updateInterval seconds it averages these into curr_fps and fps_text and starts a new window.
 */
using System;

[System.Serializable()]
public class fps_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle current_font;
    public float updateInterval = 0.5f;
    private float accum;
    private int frames;
    private float timeleft;
    private string fps_text;
    private int step;
    public float fps_verefy;
    private float curr_fps;
    public int verefy_enabled = 1;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        timeleft -= UnityEngine.Time.deltaTime;
        // For example, deltaTime 0.02 at timeScale 1 adds 50, and a window of 25 such frames
        // averages to 50.
        accum = accum + UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
        frames = frames + 1;
        if (timeleft <= 0)
        {
            curr_fps = accum / frames;
            fps_text = "fps:" + curr_fps.ToString("f0");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Main() => UnityEngine.Application.targetFrameRate = 60;
}
