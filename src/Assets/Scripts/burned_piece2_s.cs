/*
 * Counts physics steps and destroys its own object on the 300th, so each copy lives a fixed number
 * of steps.
 */
using System;

[System.Serializable()]
public class burned_piece2_s : UnityEngine.MonoBehaviour
{
    private int step;

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        step = step + 1;
        if (step == 300)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
