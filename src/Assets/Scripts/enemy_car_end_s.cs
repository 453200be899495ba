/*
 * A wrecked enemy car that keeps only the mesh chosen by car_mesh_number and pops upward with an
 * initial force. It pushes itself down harder whenever nothing lies within 1 unit below it. It
 * removes itself after 400 physics ticks.
 */
using UnityEngine;

[System.Serializable]
public class enemy_car_end_s : MonoBehaviour
{
    public int car_mesh_number;
    public GameObject[] meshes = new GameObject[7];
    private int i;
    private int step;
    private Rigidbody my_rigidbody;
    private RaycastHit grave_ray;
	public void Start () 
	{
        // If car_mesh_number is outside the array's index range, every mesh is destroyed.
        for (i = 0; i < meshes.Length; i++)
            if (i != car_mesh_number) Destroy(meshes[i]);
        my_rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
        my_rigidbody.AddForce(new Vector3(0, 500, 0));
	}

	public void FixedUpdate () 
	{
        step++;
        if (step == 400) Destroy(gameObject);
        grave_ray = my_ray(transform.position, new Vector3(0, -1, 0), 1);
        if (grave_ray.collider == null) my_rigidbody.AddForce(new Vector3(0, -20, 0));
	}

    public RaycastHit my_ray(Vector3 start_pos, Vector3 dir, float dist)
	{
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized*dist, Color.white);
		Debug.DrawRay(start_pos, (start_pos + dir - start_pos).normalized*0.1f, Color.blue);
		var hit = new RaycastHit();
		Physics.Raycast(start_pos, (start_pos + dir - start_pos).normalized, out hit, dist);
		return(hit);
	}
    public void Main () {}
}
