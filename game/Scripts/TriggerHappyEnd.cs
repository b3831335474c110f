/*
 * Sets a public flag when any collider enters this trigger; nothing here resets it.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerHappyEnd : MonoBehaviour
{
public bool HappyEndingStart;
public virtual void Start()
{
}
public virtual void OnTriggerEnter(Collider collision)
{
this.HappyEndingStart = true;
}
}
