/*
 * Scales particle effects by size. Start walks every Transform under this object, skipping the
 * root and any child named not_particle or not_particle2. For each remaining child it multiplies
 * the ParticleEmitter's minimum and maximum particle size and its random and local velocities by
 * size. FixedUpdate counts physics steps and destroys the whole object when the count reaches
 * destroy_time.
 */
using System;

[System.Serializable()]
public class particle_resizer_s : UnityEngine.MonoBehaviour
{
    public float size = 1;
    private UnityEngine.Component[] all_obj;
    private int i;
    private UnityEngine.ParticleEmitter my_emitter;
    private UnityEngine.ParticleAnimator my_animator;
    public float destroy_time;
    private int step;

    public virtual void Start()
    {
        // GetComponentsInChildren includes this object's own Transform, which is why the loop
        // checks against gameObject.
        all_obj = this.gameObject.GetComponentsInChildren(typeof(UnityEngine.Transform));
        for (i = 0; i < all_obj.Length; i++)
            if (all_obj[i].gameObject != this.gameObject && all_obj[i].name != "not_particle" && all_obj[i].name != "not_particle2")
                {
                    my_emitter = all_obj[i].GetComponent<UnityEngine.ParticleEmitter>();
                    my_emitter.maxSize = my_emitter.maxSize * size;
                    my_emitter.minSize = my_emitter.minSize * size;
                    // Vector3 is a struct, so each axis is changed on a copy and then written back
                    // to the emitter.
                    UnityEngine.Vector3 velocity;
                    velocity = my_emitter.rndVelocity;
                    velocity.x = velocity.x * size;
                    my_emitter.rndVelocity = velocity;
                    velocity = my_emitter.rndVelocity;
                    velocity.y = velocity.y * size;
                    my_emitter.rndVelocity = velocity;
                    velocity = my_emitter.rndVelocity;
                    velocity.z = velocity.z * size;
                    my_emitter.rndVelocity = velocity;
                    velocity = my_emitter.localVelocity;
                    velocity.x = velocity.x * size;
                    my_emitter.localVelocity = velocity;
                    velocity = my_emitter.localVelocity;
                    velocity.y = velocity.y * size;
                    my_emitter.localVelocity = velocity;
                    velocity = my_emitter.localVelocity;
                    velocity.z = velocity.z * size;
                    my_emitter.localVelocity = velocity;
                }
    }

    public virtual void FixedUpdate()
    {
        step = step + 1;
        // destroy_time counts physics steps, not seconds: a value of 150 removes the effect on the
        // 150th step.
        if (step == destroy_time)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
