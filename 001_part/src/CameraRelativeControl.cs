using UnityEngine;
using Boo.Lang.Runtime;
using System;

/// <summary>
/// Component with no behaviour; Main and the constructor do nothing when attached.
/// </summary>
[System.Serializable]
public partial class CameraRelativeControl : MonoBehaviour {
	public CameraRelativeControl() {
	}
	public virtual void Main() {
	}
}
