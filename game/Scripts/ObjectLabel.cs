using System;
using UnityEngine;

// This scripts makes a GUIText follow the target 3D object on the screen.
// It can make the text stay within view by clamping.
// The script defaults to following the main camera, but can follow any camera if it is set as the target in the inspector.

// How to use:
// - Create a GUIText (menu: GameObject -> Create Other -> GUIText)
// - Add this script to the GUIText
// - Assign a target in the inspector
// - Press play

[Serializable]
[RequireComponent(typeof(GUIText))]
public class ObjectLabel : MonoBehaviour
{
public Transform target;
public Vector3 offset;
//If true - Keeps the text within the screen - even when the target object is out of view
public bool clampToScreen;
//If clampToScreen is true this variable specifies how much of the target object should remain visible
//0 means it can leave the screen completely 1 means it will clamp to the edge of the screen.
//This variable should be offset if used with a GUI texture.
//0.15 represents 15 % from the sides/bottom/top of the screen.
public float clampBorderSize = 0.05f;
public bool useMainCamera = true;
public Camera cameraToUse;
private Camera cam;
private Transform thisTransform;
private Transform camTransform;
/// <summary>
/// Defaults put the label one unit above the target and follow the main camera.
/// </summary>
public ObjectLabel()
{
offset = Vector3.up;
clampBorderSize = 0.05f;
this.useMainCamera = true;
}

public virtual void Start()
{
// Font size is picked once from the screen size at start, so a later resolution change keeps the
// old size.
this.FontSizeAdjust();
string zero = "0:00:00";
this.thisTransform = this.transform;
if (this.useMainCamera)
this.cam = Camera.main;
else
this.cam = this.cameraToUse;
// cam must not be null here: with useMainCamera set, a camera tagged MainCamera has to exist,
// otherwise cameraToUse has to be assigned.
this.camTransform = this.cam.transform;
// A missing key reads back as an empty string, and that is shown as 0:00:00 below.
var str0 = PlayerPrefs.GetString("0HScoreStringLevel0");
var str1 = PlayerPrefs.GetString("0HScoreStringLevel1");
var str2 = PlayerPrefs.GetString("0HScoreStringLevel2");
var str3 = PlayerPrefs.GetString("0HScoreStringLevel3");
var str4 = PlayerPrefs.GetString("0HScoreStringLevel4");
var str5 = PlayerPrefs.GetString("0HScoreStringLevel5");
var str6 = PlayerPrefs.GetString("0HScoreStringLevel6");
var str7 = PlayerPrefs.GetString("0HScoreStringLevel7");

// The object name picks the level, offset by one: GUIText1 shows level 0 and GUIText8 shows level
// 7. Any other name leaves the text untouched.
if(this.gameObject.name == "GUIText1")
if(str0 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str0;

if(this.gameObject.name == "GUIText2")
if(str1 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str1;

if(this.gameObject.name == "GUIText3")
if(str2 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str2;

if(this.gameObject.name == "GUIText4")
if(str3 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str3;

if(this.gameObject.name == "GUIText5")
if(str4 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str4;

if(this.gameObject.name == "GUIText6")
if(str5 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str5;

if(this.gameObject.name == "GUIText7")
if(str6 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str6;

if(this.gameObject.name == "GUIText8")
if(str7 == string.Empty)
this.GetComponent<GUIText>().text = zero;
else
this.GetComponent<GUIText>().text = str7;
}

public virtual void LateUpdate()
{
if (this.clampToScreen)
{
var relativePosition = this.camTransform.InverseTransformPoint(this.target.position + this.offset);
// Forcing depth to at least 1 keeps a target behind the camera projecting in front of it, so the
// clamped label is not mirrored. For example, z = -5 becomes 1.
relativePosition.z = Mathf.Max(relativePosition.z, 1.0f);
this.thisTransform.position = this.cam.WorldToViewportPoint(this.camTransform.TransformPoint(relativePosition));
// Clamping is in viewport units. With 0.05, x and y stay between 0.05 and 0.95.
this.thisTransform.position = new Vector3(Mathf.Clamp(this.thisTransform.position.x, this.clampBorderSize, 1.0f - this.clampBorderSize), Mathf.Clamp(this.thisTransform.position.y, this.clampBorderSize, 1.0f - this.clampBorderSize), this.thisTransform.position.z);
}
else
{
// Without clamping, viewport x and y leave the 0 to 1 range once the target is off screen.
this.thisTransform.position = this.cam.WorldToViewportPoint(this.target.position + this.offset);
}
}

//This adjusts the size of the text according to the screen resolution.
public virtual void FontSizeAdjust()
{
// Tiers are checked in order, and width 1024 only matches the last one. Sizes outside every tier,
// such as 1920x600, keep the existing font size.
if (Screen.width <= 480 && Screen.height <= 320) //This code block adjusts the font size for smaller devices, such as the phones, etc
this.GetComponent<GUIText>().fontSize = 30;
else if (Screen.width < 1024 && Screen.width > 480 && Screen.height <= 600 && Screen.height > 320)
this.GetComponent<GUIText>().fontSize = 50;
else if (Screen.width <= 1280 && Screen.width >= 1025 && Screen.height <= 800 && Screen.height >= 600)
this.GetComponent<GUIText>().fontSize = 70;
else if (Screen.width > 1280 && Screen.height > 720)
this.GetComponent<GUIText>().fontSize = 104;
else if (Screen.width == 1024 && Screen.height <= 768 && Screen.height >= 500)
this.GetComponent<GUIText>().fontSize = 50;
}
}
