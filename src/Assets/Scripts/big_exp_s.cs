/*
 * Plays a big explosion. Start throws ten burned pieces at random rotations, caches both balls'
 * renderers and, if the camera is within 300 units, asks the controller to shake the camera. Each
 * physics step FixedUpdate then grows and spins ball1. Once ball1 has grown past a threshold,
 * FixedUpdate fades both balls and destroys them.
 */
using System;

[System.Serializable()]
public class big_exp_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject burned_piece;
    private int i;
    public UnityEngine.GameObject ball1;
    private UnityEngine.Renderer ball1_rend;
    public UnityEngine.GameObject ball2;
    private UnityEngine.Renderer ball2_rend;
    private float scale;
    private float alpha = 1;
    private UnityEngine.GameObject my_camera;

    public virtual void Start()
    {
        // Ten copies of burned_piece appear at this position, each with a random rotation on all
        // three axes.
        for (i = 0; i < 10; i++)
            UnityEngine.Object.Instantiate(burned_piece, this.transform.position, UnityEngine.Quaternion.Euler(UnityEngine.Random.value * 360, UnityEngine.Random.value * 360, UnityEngine.Random.value * 360));
        ball1_rend = ((UnityEngine.Renderer)(ball1.GetComponent(typeof(UnityEngine.Renderer))));
        ball2_rend = ((UnityEngine.Renderer)(ball2.GetComponent(typeof(UnityEngine.Renderer))));
        my_camera = UnityEngine.GameObject.Find("camera");
        // The Vector3 carries cam_quake's three values: shake bias 0.4, decay 0.006 per step and
        // camera return divisor 70.
        if (UnityEngine.Vector3.Distance(this.transform.position, my_camera.transform.position) < 300)
            UnityEngine.GameObject.Find("controller").SendMessage("cam_quake", new UnityEngine.Vector3(0.4f, 0.006f, 70));
    }

    public virtual void FixedUpdate()
    {
        if (ball1 != null && ball2 != null)
        {
            // scale grows by 0.06 per step and is added to localScale each step, so growth speeds
            // up: after 5 steps the size has gained 0.06+0.12+0.18+0.24+0.30 = 0.9.
            scale = scale + 0.06f;
            ball1.transform.localScale = ball1.transform.localScale + new UnityEngine.Vector3(scale, scale, scale);
            ball1.transform.Rotate(13, 13, 13);
            if (scale > 0.3f)
            {
                // ball1's alpha is five times alpha, so it stays at or above 1 until alpha drops
                // below 0.2, while ball2 fades linearly over about 20 steps.
                ball1_rend.material.SetColor("_Color", new UnityEngine.Color(1, 1, 1, alpha * 5));
                ball2_rend.material.SetColor("_TintColor", new UnityEngine.Color(1, 1, 1, alpha));
                alpha = alpha - 0.05f;
                if (alpha <= 0)
                {
                    // Once the balls are destroyed they compare equal to null, so the check at the
                    // top stops the animation.
                    UnityEngine.Object.Destroy(ball1.gameObject);
                    UnityEngine.Object.Destroy(ball2.gameObject);
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
