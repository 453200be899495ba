/*
 * Keeps only the car body chosen by car_mesh_number: Start destroys every other entry of meshes,
 * then FixedUpdate counts fixed steps and destroys the whole object on the 200th.
 */
using System;

[System.Serializable()]
public class player_car_end_s : UnityEngine.MonoBehaviour
{
    public int car_mesh_number;
    public UnityEngine.GameObject[] meshes = new UnityEngine.GameObject[5];
    private int i;
    private int step;

    public virtual void Start()
    {
        for (i = 0; i < meshes.Length; i++)
            if (i != car_mesh_number)
                UnityEngine.Object.Destroy(meshes[i]);
    }

    public virtual void FixedUpdate()
    {
        step = step + 1;
        if (step == 200)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
