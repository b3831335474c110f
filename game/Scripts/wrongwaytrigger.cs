/*
 * Enables the Point component on this object when any collider enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class wrongwaytrigger : MonoBehaviour
{
public virtual void OnTriggerEnter(Collider collision)
{
// GetComponent returns null without a Point on this object, so the call then throws.
this.GetComponent<Point>().enabled = true;
}
}
