/*
 * Keeps only the purchased car in the play scene: it reads car_number from PlayerPrefs and
 * destroys every other entry of the cars array.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class car_decor_s : UnityEngine.MonoBehaviour {
    public GameObject[] cars;
    private float curr_car;
    private int i;


    public virtual void Start()
    {
        // With car_number -1, no index matches, so all five are destroyed; the loop needs cars to
        // have at least five entries.
        this.curr_car = PlayerPrefs.GetInt("car_number");
        this.i = 0;
        for (; this.i < 5; ++this.i)
        {
            if (this.i != (int) this.curr_car)
                UnityEngine.Object.Destroy(this.cars[this.i]);
        }
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void Main()
    {
    }
}
