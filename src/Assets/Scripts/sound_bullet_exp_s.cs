/*
 * Sets this object's AudioSource volume once, on start, from sound_value on the object named
 * player_car.
 */
using UnityEngine;

[System.Serializable]
public class sound_bullet_exp_s : MonoBehaviour
{
    private player_car_s car_s;
	public void Start () 
	{
        car_s = GameObject.Find("player_car").GetComponent("player_car_s") as player_car_s;
        ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).volume = car_s.sound_value;
	}

    public void Main () {}
}
