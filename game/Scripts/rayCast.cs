/*
 * Declares an empty component with no fields, methods or behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class rayCast : MonoBehaviour
{
}
