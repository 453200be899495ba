/*
 * Homing projectile that speeds up from half of speed toward speed, steers at the object given to
 * get_target, and casts a 2-unit ray ahead every physics step. get_main stores the shooter's name
 * so hits on objects under a parent with that name are ignored. get_target must run before the
 * first FixedUpdate, since the target's position is read every step. On the first valid hit it
 * sends damage to the hit object's parent, spawns exp and removes itself; after 300 steps it
 * removes itself anyway.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet1_s : MonoBehaviour
{
	public float speed;

	private int step;

	public GameObject ball;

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

	public bullet1_s()
	{
	}

	public virtual void Start()
	{
		real_speed = speed / 2f;
	}

	public virtual void FixedUpdate()
	{
		// Closes 1/30 of the remaining gap to speed each step: with speed 1 it goes 0.5, 0.5167,
		// 0.5328 and so on toward 1.
		real_speed -= (real_speed - speed) / 30f;
		ball.transform.Rotate(-2f, -2f, -2f);
		step++;
		if (step == 300)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// For the first 20 steps it snaps to face the target; after that it moves its height 1/15
		// of the way to 0.5 above the target and turns only by the to_target fraction, so its path
		// bends gradually.
		if (step >= 20)
		{
			float target_y = transform.position.y - (transform.position.y - (my_target.transform.position.y + 0.5f)) / 15f;
			Vector3 position = transform.position;
			position.y = target_y;
			transform.position = position;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(my_target.transform.position - transform.position), to_target);
		}
		else
		{
			transform.rotation = Quaternion.LookRotation(my_target.transform.position - transform.position);
		}
		transform.Translate(Vector3.forward * real_speed);
		coll_ray = my_ray(transform.position, transform.forward, 2f);
		// destr == 0 lets only the first hit deal damage; a collider with no parent is ignored.
		if (coll_ray.collider != null && coll_ray.collider.transform.parent != null && coll_ray.collider.transform.parent.name != main && destr == 0)
		{
			destr++;
			if (coll_ray.collider.transform.parent != null)
			{
				if (coll_ray.collider.transform.parent.name == "player_car")
				{
					my_connect = coll_ray.collider.gameObject;
					GameObject.Find("controller").SendMessage("cam_quake", new Vector3(0.2f, 0.01f, 40f));
					coll_ray.collider.transform.parent.SendMessage("hp_down", bullet_power);
				}
				if (coll_ray.collider.transform.parent.tag == "tag_enemy")
				{
					my_connect = coll_ray.collider.gameObject;
					// Enemies hit by the player's bullet get hp_down_by_player; hits by any other
					// shooter use hp_down.
					if (main == "player_car")
					{
						coll_ray.collider.transform.parent.SendMessage("hp_down_by_player", bullet_power);
					}
					else
					{
						coll_ray.collider.transform.parent.SendMessage("hp_down", bullet_power);
					}
				}
			}
		}
		if (destr <= 0)
		{
			return;
		}
		// my_connect stays null when the hit parent was neither player_car nor tagged tag_enemy,
		// so the explosion is left unparented in the world.
		if (my_connect == null)
		{
			UnityEngine.Object.Instantiate(exp, transform.position, Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.Destroy(gameObject);
			return;
		}
		// destr moves from 1 to 2 here, so the parented explosion is spawned once; Destroy takes
		// effect at the end of the frame, so the lines after it still run.
		destr++;
		if (destr == 2)
		{
			UnityEngine.Object.Destroy(gameObject);
			if (my_connect != null)
			{
				((GameObject)UnityEngine.Object.Instantiate(exp, transform.position, Quaternion.Euler(0f, 0f, 0f))).transform.parent = my_connect.transform.parent.transform;
			}
			else
			{
				UnityEngine.Object.Instantiate(exp, transform.position, Quaternion.Euler(0f, 0f, 0f));
			}
		}
	}

	public virtual void get_target(GameObject value)
	{
		my_target = value;
	}

	public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist)
	{
		// start_pos + dir - start_pos is just dir, so both debug rays and the cast use dir
		// normalized.
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * dist, Color.white);
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * 0.1f, Color.blue);
		RaycastHit raycastHit = default(RaycastHit);
		// With no hit, the returned RaycastHit has a null collider, which FixedUpdate tests.
		Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out raycastHit, dist);
		return raycastHit;
	}

	public virtual void get_main(string value)
	{
		main = value;
		// A player shooter gets a fixed steering fraction of 0.3, replacing the inspector value.
		if (value == "player_car")
		{
			to_target = 0.3f;
		}
	}

	public virtual void Main()
	{
	}
}
