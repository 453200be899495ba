/*
 * Moves one flying piece of debris. Start picks a random upward speed, heading, horizontal speed
 * and size. Each physics step the piece falls under growing gravity, drifts along its heading and
 * tumbles. When it drops below y = 0 it detaches its part child to last half a second longer,
 * destroys itself and leaves a burned_piece2 in its place.
 */
using System;

[System.Serializable()]
public class burned_piece_s : UnityEngine.MonoBehaviour
{
    private float up;
    private float grave;
    private float angle;
    private float sp;
    private float step = 10;
    private int del_step;
    private float scale;
    public UnityEngine.GameObject burned_piece2;
    public UnityEngine.GameObject part;

    public virtual void Start()
    {
        // Ranges: up 0.2 to 0.7, sp 0.2 to 0.27, scale 0.3 to 1.0.
        up = 0.2f + UnityEngine.Random.value * 0.5f;
        angle = UnityEngine.Random.value * 360;
        sp = 0.2f + UnityEngine.Random.value * 0.07f;
        scale = 0.3f + UnityEngine.Random.value * 0.7f;
        this.transform.localScale = new UnityEngine.Vector3(scale, scale, scale);
    }

    public virtual void FixedUpdate()
    {
        del_step = del_step + 1;
        // The net vertical move per step is up - grave, and grave gains 0.013 each step, so with
        // up = 0.5 the piece rises until about step 38 and then falls faster every step.
        grave = grave + 0.013f;
        // step starts at 10 and loses 0.02 per physics step, so the tumbling slows and stops after
        // 500 steps.
        step = step - 0.02f;
        UnityEngine.Vector3 piece_pos;
        piece_pos = this.transform.position;
        piece_pos.y = piece_pos.y - grave;
        this.transform.position = piece_pos;
        piece_pos = this.transform.position;
        piece_pos.y = piece_pos.y + up;
        this.transform.position = piece_pos;
        if (this.transform.position.y < 0)
        {
            // Unparenting part first keeps it from being destroyed along with this object.
            part.transform.parent = null;
            UnityEngine.Object.Destroy(part, 0.5f);
            UnityEngine.Object.Destroy(this.gameObject);
            // Destroy takes effect at the end of the frame, so this transform can still be read
            // here.
            UnityEngine.Object.Instantiate(burned_piece2, this.transform.position, this.transform.rotation);
        }
        else
        {
            piece_pos = this.transform.position;
            piece_pos.x = piece_pos.x + UnityEngine.Mathf.Cos(angle) * sp;
            this.transform.position = piece_pos;
            piece_pos = this.transform.position;
            piece_pos.z = piece_pos.z + UnityEngine.Mathf.Sin(angle) * sp;
            this.transform.position = piece_pos;
            if (step > 0)
                this.transform.Rotate(step, step, step);
        }
    }

    public virtual void Main()
    {
    }
}
