/*
 * Turns off shadow casting and receiving on every renderer of this object and its children once,
 * when the component starts.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class no_shadow_s : MonoBehaviour
{
    private Component[] all_obj;

    private int i;

    public no_shadow_s()
    {
    }

    public virtual void Start()
    {
        // Renderers are gathered only here, so any added later keep their own shadow settings.
        all_obj = GetComponentsInChildren(typeof(Renderer));
        for (i = 0; i < all_obj.Length; i++)
        {
            all_obj[i].GetComponent<Renderer>().castShadows = false;
            all_obj[i].GetComponent<Renderer>().receiveShadows = false;
        }
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void Main()
    {
    }
}
