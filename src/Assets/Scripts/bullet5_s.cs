/*
 * A homing projectile that grows, speeds up, chases the object passed to get_target and damages
 * the first car it hits. Each FixedUpdate eases its scale toward 2.5 and its speed toward speed,
 * then casts a 2-unit ray ahead of it. get_target must run before the first FixedUpdate because
 * my_target is read on every tick. get_main decides which car the shot passes through. After a hit
 * it sends damage messages, spawns exp and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class bullet5_s : MonoBehaviour
{
    public float speed;
    private int step;
    public GameObject ball1;
    public GameObject ball2;
    public float to_target;
    private GameObject my_target;
    private int destr;
    private RaycastHit coll_ray;
    private string main;
    public GameObject exp;
    private GameObject my_connect;
    private string enemy_name;
    private float real_speed;
    public float bullet_power;
    private float offset;
    public GameObject part;
    private GameObject my_camera;

	public void Start () 
	{
        real_speed = speed / 2;
        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        my_camera = GameObject.Find("real_camera");
	}

	public void FixedUpdate () 
	{
        part.transform.position = transform.position;
        part.transform.rotation = Quaternion.LookRotation(part.transform.position - my_camera.transform.position);
        part.transform.Translate(Vector3.forward * (-1));
        Vector3 scale = transform.localScale;
        // Each tick closes 1/30 of the gap to 2.5, so the starting 0.3 becomes about 0.373 after
        // the first tick.
        scale.x = scale.x - (scale.x - 2.5f) / 30;
        scale.y = scale.y - (scale.y - 2.5f) / 30;
        scale.z = scale.z - (scale.z - 2.5f) / 30;
        transform.localScale = scale;
        offset = offset + 0.01f;
        // Closes 1/60 of the gap each tick: with speed 1 it starts at 0.5, then 0.5083, and creeps
        // toward 1.
        real_speed = real_speed - (real_speed - speed) / 60;
        ball1.transform.Rotate(1, 2, 2);
        ball2.transform.Rotate(-7, -7, -7);
        step++;
        // Lifetime is 300 physics ticks. Destroy takes effect at the end of the frame, so the rest
        // of this tick still runs.
        if (step == 300) Destroy(gameObject);
        // step is already incremented, so ticks 1 to 19 aim straight at the target. After that the
        // height eases toward target y plus 0.3 and the turn is limited by the to_target lerp
        // fraction.
        if (step < 20) transform.rotation = Quaternion.LookRotation((my_target.transform.position) - transform.position);
        else
        {
            Vector3 pos = transform.position;
            pos.y = pos.y - (pos.y - (my_target.transform.position.y + 0.3f)) / 15;
            transform.position = pos;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(my_target.transform.position - transform.position), to_target);
        }
        transform.Translate(Vector3.forward*real_speed);
        coll_ray = my_ray(transform.position, transform.forward, 2);
        // destr == 0 lets only one hit count. Colliders without a parent, or whose parent is named
        // like the shooter, are ignored.
        if (coll_ray.collider != null && coll_ray.collider.transform.parent != null && coll_ray.collider.transform.parent.name != main && destr == 0)
        {
            destr++;
            if (coll_ray.collider.transform.parent != null)
            {
                if (coll_ray.collider.transform.parent.name == "player_car")
                {
                    my_connect = coll_ray.collider.gameObject;
                    GameObject.Find("controller").SendMessage("cam_quake", new Vector3(0.5f, 0.007f, 40));
                    coll_ray.collider.transform.parent.SendMessage("hp_down", bullet_power);
                    coll_ray.collider.transform.parent.SendMessage("bullet5_shock");
                }
                if (coll_ray.collider.transform.parent.tag == "tag_enemy")
                {
                    my_connect = coll_ray.collider.gameObject;
                    // Damage goes through hp_down_by_player when the shooter is player_car, so the
                    // player gets the credit.
                    if (main == "player_car") coll_ray.collider.transform.parent.SendMessage("hp_down_by_player", bullet_power);
                    else coll_ray.collider.transform.parent.SendMessage("hp_down", bullet_power);
                    coll_ray.collider.transform.parent.SendMessage("bullet5_shock");
                }
                
            }
        }
        // my_connect stays null if the hit parent was neither the player nor an enemy, and then
        // the explosion is plain. Otherwise destr reaches 2 in the same tick, and exp is parented
        // to the hit car so it follows the car.
        if (destr > 0)
        {
            if (my_connect == null)
            {
                Instantiate(exp, transform.position, transform.rotation);
                Destroy(gameObject);
            }
            else
            {
                destr++;
                if (destr == 2) { Destroy(gameObject); if (my_connect != null) ((GameObject)Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0))).transform.parent = my_connect.transform.parent.transform; else Instantiate(exp, transform.position, Quaternion.Euler(0, 0, 0)); }   
            }
        }
	}
    public void get_target(GameObject value)
    {
        my_target = value;
    }
    /// <summary>
    /// start_pos + dir - start_pos is just dir. If nothing lies within dist, the returned hit has a
    /// null collider.
    /// </summary>
    public RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist)
	{
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized*dist, Color.white);
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized*0.1f, Color.blue);
		var hit = new RaycastHit();
		Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out hit, dist);
		return(hit);
	}
    public void get_main(string value)
    {
        main = value;
        // Shots fired by the player get to_target fixed at 0.3.
        if (value == "player_car") to_target = 0.3f;
    }
    public void Main () {}
}
