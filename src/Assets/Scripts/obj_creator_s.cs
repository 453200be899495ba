/*
 * Each frame in which the c key goes down, it spawns a copy of obj at this object's position and
 * rotation.
 */
using System;

[System.Serializable()]
public class obj_creator_s : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject obj;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown("c"))
            UnityEngine.Object.Instantiate(obj, this.transform.position, this.transform.rotation);
    }

    public virtual void Main()
    {
    }
}
