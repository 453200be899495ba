/*
 * A marker piece spawned by control_point_s. It hides its renderer on start and only stores the
 * index, turn and base object pushed to it through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class control_point_part_s : MonoBehaviour
{
    public int index;
    public int turn;
    public GameObject my_base;
	public void Start () 
	{
        ((Renderer)gameObject.GetComponent(typeof(Renderer))).enabled = false;
	}

	public void FixedUpdate () 
	{
	}

    public void set_index(int value)
    {
        index = value;
    }

    public void set_turn(int value)
    {
        turn = value;
    }
    
    public void set_base(GameObject value)
    {
        my_base = value;
    }
    public void Main () {}
}
