using UnityEngine;
using Boo.Lang.Runtime;
using System;

[System.Serializable]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineMesh : MonoBehaviour {
	public virtual void Start() {
		// GetComponentsInChildren includes this object's own MeshFilter, so its mesh joins the
		// merge.
		MeshFilter[] filters = (MeshFilter[])((Component)(this)).GetComponentsInChildren(typeof(MeshFilter));
		CombineInstance[] combine = new CombineInstance[filters.Length];
		for (int i = 0; (i < filters.Length); i = (i + 1)) {
			combine[i].mesh = filters[i].sharedMesh;
			// World matrices place each part where it stood, so the merged mesh keeps the scene
			// layout.
			combine[i].transform = ((Component)(filters[i])).transform.localToWorldMatrix;
			((Component)(filters[i])).gameObject.active = false;
		}
		((Component)(((Component)(this)).transform)).GetComponent<MeshFilter>().mesh = new Mesh();
		((Component)(((Component)(this)).transform)).GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		((Component)(((Component)(this)).transform)).gameObject.active = true;
	}
}
