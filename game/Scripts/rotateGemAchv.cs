/*
 * Spins this object about its local forward axis at 20 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateGemAchv : MonoBehaviour
{
public virtual void Update()
{
// Scaling by Time.deltaTime keeps the spin rate independent of frame rate.
this.transform.Rotate(Vector3.forward * Time.deltaTime * 20, Space.Self);
}
}
