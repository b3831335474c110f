/*
 * Merges the meshes of this object and its children into one new mesh on this object at start,
 * baking each piece with its world matrix and deactivating the source objects.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineMesh : MonoBehaviour {
	public virtual void Start() {
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[filters.Length];
		for (int i = 0; i < filters.Length; i++) {
			combine[i].mesh = filters[i].sharedMesh;
			combine[i].transform = filters[i].transform.localToWorldMatrix;
			filters[i].gameObject.active = false;
		}
		GetComponent<MeshFilter>().mesh = new Mesh();
		GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
		// GetComponentsInChildren includes this object's own filter, so the loop deactivates this
		// object too; this line turns it back on.
		gameObject.active = true;
	}
}
