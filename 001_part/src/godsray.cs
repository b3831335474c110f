using UnityEngine;
using Boo.Lang.Runtime;
using System;
using UnityObject = UnityEngine.Object;

[System.Serializable]
public class godsray : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		// Any trigger entry, whatever the collider, destroys this object.
		UnityObject.Destroy(((UnityObject)(((Component)(this)).gameObject)));
	}
}
