using UnityEngine;
using System;

/// <summary>
/// Component with no behaviour; it does nothing when attached.
/// </summary>
[System.Serializable]
public class animationsEnemy : MonoBehaviour {
}
