/*
 * Puts a 3D mesh and its materials onto this object's CanvasRenderer so UI can draw them,
 * rebuilding on enable and on each inspector edit, in edit mode too.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[RequireComponent(typeof(CanvasRenderer))]
public class UI3DMesh : MonoBehaviour
{
    public Mesh TheMesh;
    public List<Material> Materials;
    
    void ResetData()
    {
        CanvasRenderer cr = GetComponent<CanvasRenderer>();
        cr.SetMesh(TheMesh);
        cr.materialCount = Materials.Count;

        for (int i = 0; i < Materials.Count; i++)
        {
            cr.SetMaterial(Materials[i], i);
        }
    }

    void OnEnable()
    {
        ResetData();
    }

    void OnValidate()
    {
        ResetData();
    }

	
}
