/*
 * Merges the meshes of this object and its children into one new mesh on this object's filter,
 * using each part's world placement. It gives the renderer the material taken from the second
 * filter found. It then destroys every descendant object and applies the two shadow flags to this
 * object's renderer.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class mesh_combiner_s : MonoBehaviour
{
    private Material curr_mat;

    private Component[] all_transform;

    public bool cast_shadows;

    public bool receive_shadows;

    public mesh_combiner_s()
    {
    }

    public virtual void Start()
    {
        Component[] filters = GetComponentsInChildren(typeof(MeshFilter));
        // Index 1 is read, so at least two filters must be found or this access throws before any
        // combining.
        curr_mat = filters[1].GetComponent<Renderer>().material;
        CombineInstance[] combine = new CombineInstance[filters.Length];
        int i;
        for (i = 0; i < filters.Length; i++)
        {
            combine[i].mesh = ((MeshFilter)filters[i]).sharedMesh;
            combine[i].transform = filters[i].transform.localToWorldMatrix;
        }
        // A new mesh is assigned so the combined result is written into it rather than into the
        // filter's shared mesh.
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        transform.gameObject.active = true;
        transform.GetComponent<Renderer>().material = curr_mat;
        all_transform = GetComponentsInChildren(typeof(Transform));
        for (i = 0; i < all_transform.Length; i++)
        {
            // The list includes this object's own Transform, which is skipped so only descendants
            // are destroyed and the flags reach this renderer.
            if (all_transform[i].gameObject != gameObject)
            {
                Destroy(all_transform[i].gameObject);
            }
            else
            {
                all_transform[i].GetComponent<Renderer>().castShadows = cast_shadows;
                all_transform[i].GetComponent<Renderer>().receiveShadows = receive_shadows;
            }
        }
    }

    public virtual void Main()
    {
    }
}
