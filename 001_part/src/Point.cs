using System;
using UnityEngine;

[Serializable]
public class Point : MonoBehaviour
{
/// <summary>
/// Carries no state or logic. wrongwaytrigger switches this component on.
/// </summary>
public Point()
{
}
public virtual void Main()
{
}
}
