/*
 * Explosion effect that grows by 0.15 per step while its balls spin and its translucent parts fade
 * with alpha, which starts at 0.5 and drops by 0.017 per step. While alpha is above zero, the
 * particle child is kept one unit from the blast toward the camera named real_camera. ball1 is
 * hidden once alpha goes negative, on step 30 at -0.01, and the whole object is destroyed on step
 * 89, when alpha drops below -1.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet5_exp_s : MonoBehaviour
{
	public GameObject ball1;

	public GameObject ball2;

	public GameObject plane1;

	public GameObject plane2;

	private Renderer ball1_rend;

	private Renderer ball2_rend;

	private Renderer plane1_rend;

	private Renderer plane2_rend;

	private float alpha = 0.5f;

	public GameObject particle;

	private ParticleRenderer particle_rend;

	private GameObject my_camera;

	public virtual void Start()
	{
		ball1_rend = (Renderer)ball1.GetComponent(typeof(Renderer));
		ball2_rend = (Renderer)ball2.GetComponent(typeof(Renderer));
		plane1_rend = (Renderer)plane1.GetComponent(typeof(Renderer));
		plane2_rend = (Renderer)plane2.GetComponent(typeof(Renderer));
		particle_rend = (ParticleRenderer)particle.GetComponent(typeof(ParticleRenderer));
		// The camera is looked up once by name, and FixedUpdate uses it every step while alpha is
		// above zero.
		my_camera = GameObject.Find("real_camera");
	}

	public virtual void FixedUpdate()
	{
		if (!(alpha <= 0f))
		{
			particle.transform.position = transform.position;
			// The particle faces away from the camera, so translating it by -1 along its forward
			// moves it one unit toward the camera.
			particle.transform.rotation = Quaternion.LookRotation(particle.transform.position - my_camera.transform.position);
			particle.transform.Translate(Vector3.forward * -1f);
		}
		transform.localScale = transform.localScale + new Vector3(0.15f, 0.15f, 0.15f);
		ball1.transform.Rotate(3f, 3f, 3f);
		ball2.transform.Rotate(-3f, -3f, -3f);
		alpha -= 0.017f;
		ball1_rend.material.SetColor("_Color", new Color(1f, 1f, 1f, 0.8f));
		ball2_rend.material.SetColor("_TintColor", new Color(1f, 1f, 1f, alpha));
		// The planes fade from 0.6, which is 1.2 times ball2's starting alpha.
		plane1_rend.material.SetColor("_TintColor", new Color(1f, 1f, 1f, alpha * 1.2f));
		plane2_rend.material.SetColor("_TintColor", new Color(1f, 1f, 1f, alpha * 1.2f));
		if (!(alpha >= 0f))
		{
			ball1_rend.enabled = false;
		}
		if (!(alpha >= -1f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
