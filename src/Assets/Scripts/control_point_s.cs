/*
 * Lays out a checkpoint line between ray_start and ray_end on the XZ plane. It spawns five
 * control_point_part_s pieces evenly along that line and gives each one the index, the turn and
 * this object. The index can come from the trailing digits of the object's name. Afterwards the
 * helper objects are hidden.
 */
using UnityEngine;

[System.Serializable]
public class control_point_s : MonoBehaviour
{
    public int index;
    public int turn;
    public GameObject ray_start;
    public GameObject ray_end;
    public GameObject control_point_part;
    private float angle;
    private float dist;
    private float pos_x;
    private float pos_z;
    private GameObject obj;
	private int i;
	public GameObject arrow;
    private int point_verefy;
    public bool get_index_from_name;	
	
	public void Start () 
	{       
        // Atan2 of the z difference, then the x difference, gives the heading on the XZ plane.
        // dist also ignores height.
        angle = Mathf.Atan2(ray_end.transform.position.z - ray_start.transform.position.z,
        ray_end.transform.position.x - ray_start.transform.position.x);
		
        dist = Vector2.Distance(
		new Vector2(ray_start.transform.position.x, ray_start.transform.position.z),
		new Vector2(ray_end.transform.position.x, ray_end.transform.position.z));
		
        pos_x = ray_start.transform.position.x;
        pos_z = ray_start.transform.position.z;
        if (get_index_from_name)
        {
            // Names of 15, 16 or 17 characters yield their last 1, 2 or 3 characters as the index.
            // Other lengths keep the inspector value, and non-numeric digits make Parse throw.
            if(gameObject.name.Length == 15) index = (int)float.Parse(gameObject.name.Substring(gameObject.name.Length - 1, 1));
            if(gameObject.name.Length == 16) index = (int)float.Parse(gameObject.name.Substring(gameObject.name.Length - 2, 2));
            if(gameObject.name.Length == 17) index = (int)float.Parse(gameObject.name.Substring(gameObject.name.Length - 3, 3));
        }
        // i = 0 to 4 gives fractions 0, 0.25, 0.5, 0.75 and 1, so the first piece sits on
        // ray_start and the last on ray_end, all at this object's height.
        for (i = 0; i < 5; i++)
        {
			obj = (GameObject)Instantiate(
            control_point_part, new Vector3(pos_x + Mathf.Cos(angle) * (dist * (0.25f * i)),
			transform.position.y, pos_z + Mathf.Sin(angle) * (dist * (0.25f * i))), Quaternion.Euler(0, 0, 0));	
			obj.SendMessage("set_index", index);
			obj.SendMessage("set_turn", turn);
			// Tags run tag_control_point1 to tag_control_point5, which records each piece's place
			// along the line.
			obj.tag = ("tag_control_point" + (i + 1));
			obj.SendMessage("set_base", gameObject);
			obj.transform.parent = transform.parent;
        }

		((Renderer)arrow.GetComponent(typeof(Renderer))).enabled = false;
		((Renderer)ray_start.GetComponent(typeof(Renderer))).enabled = false;
		((Renderer)ray_end.GetComponent(typeof(Renderer))).enabled = false;
	}

	public void FixedUpdate () 
	{
        // While point_verefy is 1, the object spins 10 degrees per tick and casts a 30-unit ray
        // whose result is discarded.
        if (point_verefy == 1)
        {
            transform.Rotate(0, 10, 0);
            my_ray(transform.position, transform.forward, 30);
        }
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
