using UnityEngine;
using Boo.Lang.Runtime;
using System;

/// <summary>
/// Component with no behaviour; Main and the constructor do nothing when attached.
/// </summary>
[System.Serializable]
public class eruption_new : MonoBehaviour {
	public eruption_new() {
	}
	public virtual void Main() {
	}
}
