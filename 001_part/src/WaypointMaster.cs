using System;
using UnityEngine;

[Serializable]
public class WaypointMaster : MonoBehaviour
{
/// <summary>
/// Has no fields or logic, so attaching it changes nothing at runtime.
/// </summary>
public WaypointMaster()
{
}
public virtual void Main()
{
}
}
