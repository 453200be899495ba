/*
 * Each physics step, raises or lowers the player car's cam_up in steps of 0.1, keeping it between
 * about 0 and 2. The direction depends on whether a ray cast straight down from this object, over
 * exactly the vertical gap to the car, hits anything.
 */
using System;

[System.Serializable()]
public class camera_trigger_s : UnityEngine.MonoBehaviour
{
    private player_car_s player_car_s;
    private int in_coll;
    private UnityEngine.RaycastHit ray_down;

    public virtual void Start() => this.player_car_s = ((player_car_s)(UnityEngine.GameObject.Find("player_car").GetComponent("player_car_s")));

    public virtual void FixedUpdate()
    {
        // The ray length is the height difference: with this object at y 12 and the car at y 10
        // the ray is 2 units long.
        ray_down = this.my_ray(this.transform.position, new UnityEngine.Vector3(0, - 1, 0), UnityEngine.Mathf.Abs(this.transform.position.y - this.player_car_s.transform.position.y));
        if (ray_down.collider != null)
        {
            // At 0.1 per step, going from 0 to 2 takes about 20 steps, and the guards stop it near
            // each end.
            if (this.player_car_s.cam_up < 2)
                this.player_car_s.cam_up = this.player_car_s.cam_up + 0.1f;
        }
        else
        {
            if (this.player_car_s.cam_up > 0)
                this.player_car_s.cam_up = this.player_car_s.cam_up - 0.1f;
        }
        in_coll = 0;
    }

    public virtual void OnTriggerStay() => in_coll = 1;

    /// <summary>
    /// Returns the raycast's hit, whose collider stays null when nothing lies within dist; the two
    /// DrawRay calls only draw debug lines.
    /// </summary>
    public virtual UnityEngine.RaycastHit my_ray(UnityEngine.Vector3 start_pos, UnityEngine.Vector3 dir, float dist)
    {
        UnityEngine.RaycastHit var_hit = default(UnityEngine.RaycastHit);
        UnityEngine.Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * dist, UnityEngine.Color.white);
        UnityEngine.Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * 0.1f, UnityEngine.Color.blue);
        UnityEngine.Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out var_hit, dist);
        return var_hit;
    }

    public virtual void Main()
    {
    }
}
