// Stand-in for the Camera Filter Pack asset (image effects, plain): filters that draw nothing; the game only switches them on and off.
using UnityEngine;

public class CameraFilterPack_TV_80 : MonoBehaviour { }
public class CameraFilterPack_TV_50 : MonoBehaviour { }
public class CameraFilterPack_FX_EarthQuake : MonoBehaviour { }
public class CameraFilterPack_Color_GrayScale : MonoBehaviour { }
