/*
 * Declares an empty component; wrongwaytrigger only toggles its enabled flag.
 */
using System;
using UnityEngine;

[Serializable]
public class Point : MonoBehaviour
{
}
