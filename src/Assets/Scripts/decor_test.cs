using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class decor_test : MonoBehaviour {

    private int i;
    public GameObject decor;
    public int decor_count;

    public virtual void Start() {
        // Each copy lands 0 to 10 units along each positive axis from the template; a count of
        // zero or less spawns nothing.
        for (i = 0;i < decor_count;i = i + 1)
            Instantiate(decor, decor.transform.position + new Vector3(UnityEngine.Random.value * 10, UnityEngine.Random.value * 10, UnityEngine.Random.value * 10), decor.transform.rotation);
    }

    public virtual void FixedUpdate() {
    }
}
