using System;
using UnityEngine;

[Serializable]
public class bullet4_s : MonoBehaviour
{
	public float speed;

	private int step;

	public GameObject base_mesh;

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

	public bullet4_s()
	{
	}

	public virtual void Start()
	{
		real_speed = speed / 4f;
	}

	public virtual void FixedUpdate()
	{
		offset += 0.01f;
		real_speed -= (real_speed - speed) / 60f;
		base_mesh.transform.Rotate(0f, 0f, 10f);
		step++;
		if (step == 300)
		{
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
		if (step >= 20)
		{
			Transform transform = ((Component)this).transform;
			float target_y = transform.position.y - (transform.position.y - (my_target.transform.position.y + 0.5f)) / 15f;
			Vector3 position = ((Component)this).transform.position;
			position.y = target_y;
			((Component)this).transform.position = position;
			((Component)this).transform.rotation = Quaternion.Lerp(((Component)this).transform.rotation, Quaternion.LookRotation(my_target.transform.position - ((Component)this).transform.position), to_target);
		}
		else
		{
			((Component)this).transform.rotation = Quaternion.LookRotation(my_target.transform.position - ((Component)this).transform.position);
		}
		((Component)this).transform.Translate(Vector3.forward * real_speed);
		coll_ray = my_ray(((Component)this).transform.position, ((Component)this).transform.forward, 2f);
		if ((UnityEngine.Object)coll_ray.collider != (UnityEngine.Object)null && (UnityEngine.Object)((Component)coll_ray.collider).transform.parent != (UnityEngine.Object)null && ((UnityEngine.Object)((Component)coll_ray.collider).transform.parent).name != main && destr == 0)
		{
			destr++;
			if ((UnityEngine.Object)((Component)coll_ray.collider).transform.parent != (UnityEngine.Object)null)
			{
				if (((UnityEngine.Object)((Component)coll_ray.collider).transform.parent).name == "player_car")
				{
					my_connect = ((Component)coll_ray.collider).gameObject;
					GameObject.Find("controller").SendMessage("cam_quake", new Vector3(0.25f, 0.01f, 40f));
					((Component)((Component)coll_ray.collider).transform.parent).SendMessage("hp_down", bullet_power);
				}
				if (((Component)((Component)coll_ray.collider).transform.parent).tag == "tag_enemy")
				{
					my_connect = ((Component)coll_ray.collider).gameObject;
					if (main == "player_car")
					{
						((Component)((Component)coll_ray.collider).transform.parent).SendMessage("hp_down_by_player", bullet_power);
					}
					else
					{
						((Component)((Component)coll_ray.collider).transform.parent).SendMessage("hp_down", bullet_power);
					}
				}
			}
		}
		if (destr <= 0)
		{
			return;
		}
		if ((UnityEngine.Object)my_connect == (UnityEngine.Object)null)
		{
			UnityEngine.Object.Instantiate(exp, ((Component)this).transform.position, Quaternion.Euler(0f, 0f, 0f));
			UnityEngine.Object.Destroy(((Component)this).gameObject);
			return;
		}
		destr++;
		if (destr == 2)
		{
			UnityEngine.Object.Destroy(((Component)this).gameObject);
			if ((UnityEngine.Object)my_connect != (UnityEngine.Object)null)
			{
				((GameObject)UnityEngine.Object.Instantiate(exp, ((Component)this).transform.position, Quaternion.Euler(0f, 0f, 0f))).transform.parent = ((Component)my_connect.transform.parent).transform;
			}
			else
			{
				UnityEngine.Object.Instantiate(exp, ((Component)this).transform.position, Quaternion.Euler(0f, 0f, 0f));
			}
		}
	}

	public virtual void get_target(GameObject value)
	{
		my_target = value;
	}

	public virtual RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist)
	{
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * dist, Color.white);
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized * 0.1f, Color.blue);
		RaycastHit raycastHit = default(RaycastHit);
		Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out raycastHit, dist);
		return raycastHit;
	}

	public virtual void get_main(string value2)
	{
		main = value2;
		if (value2 == "player_car")
		{
			to_target = 0.3f;
		}
	}

	public virtual void Main()
	{
	}
}
