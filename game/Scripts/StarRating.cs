/*
 * Shows a star texture for one level's saved high score, once at startup. Start calls
 * SetStarLevel, which reads eight float scores from PlayerPrefs, picks the level by this object's
 * name (L1 to L8 map to level keys 0 to 7) and assigns one of four textures to the Star object's
 * renderer material. Each level has its own two score thresholds.
 */
using System;
using UnityEngine;

[Serializable]
public class StarRating : MonoBehaviour
{
/// <summary>
/// Object whose Renderer receives the chosen texture; it must be assigned, and must have a
/// Renderer, when this object's name matches a level.
/// </summary>
public GameObject Star;
/// <summary>
/// StarGold0 is used for a score of exactly 0, StarGold3 for scores above 0 up to the lower
/// threshold, StarGold2 between the thresholds, and StarGold1 at or above the upper one.
/// </summary>
public Texture StarGold0;
public Texture StarGold1;
public Texture StarGold2;
public Texture StarGold3;

public virtual void Start()
{
this.SetStarLevel();
}

public virtual void SetStarLevel()
{
// PlayerPrefs.GetFloat returns 0 for a missing key, so a level with no saved score gets StarGold0.
var HLevelScore0 = PlayerPrefs.GetFloat("0HScoreLevel0");
var HLevelScore1 = PlayerPrefs.GetFloat("0HScoreLevel1");
var HLevelScore2 = PlayerPrefs.GetFloat("0HScoreLevel2");
var HLevelScore3 = PlayerPrefs.GetFloat("0HScoreLevel3");
var HLevelScore4 = PlayerPrefs.GetFloat("0HScoreLevel4");
var HLevelScore5 = PlayerPrefs.GetFloat("0HScoreLevel5");
var HLevelScore6 = PlayerPrefs.GetFloat("0HScoreLevel6");
var HLevelScore7 = PlayerPrefs.GetFloat("0HScoreLevel7");

// Names other than L1 to L8 match no block and leave the texture as it was.
if(this.gameObject.name == "L1")
{
// Example: a saved score of 200 fails the 270 test, passes 150 < 200 < 270, and gets StarGold2; a
// negative score matches no branch and changes nothing.
if(HLevelScore0 >= 270)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore0 > 150 && HLevelScore0 < 270)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore0 <= 150 && HLevelScore0 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore0 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L2")
{
// L2 and L3 share the thresholds 300 and 210.
if(HLevelScore1 >= 300)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore1 > 210 && HLevelScore1 < 300)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore1 <= 210 && HLevelScore1 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore1 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L3")
{
if(HLevelScore2 >= 300)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore2 > 210 && HLevelScore2 < 300)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore2 <= 210 && HLevelScore2 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore2 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L4")
{
// L4 and L8 share the thresholds 420 and 240.
if(HLevelScore3 >= 420)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore3 > 240 && HLevelScore3 < 420)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore3 <= 240 && HLevelScore3 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore3 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L5")
{
if(HLevelScore4 >= 510)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore4 > 360 && HLevelScore4 < 510)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore4 <= 360 && HLevelScore4 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore4 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L6")
{
if(HLevelScore5 >= 570)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore5 > 390 && HLevelScore5 < 570)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore5 <= 390 && HLevelScore5 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore5 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L7")
{
// L7 has the widest middle band: scores above 570 and below 810 get StarGold2.
if(HLevelScore6 >= 810)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore6 > 570 && HLevelScore6 < 810)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore6 <= 570 && HLevelScore6 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore6 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}

if(this.gameObject.name == "L8")
{
if(HLevelScore7 >= 420)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold1;
else if(HLevelScore7 > 240 && HLevelScore7 < 420)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold2;
else if(HLevelScore7 <= 240 && HLevelScore7 > 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold3;
else if(HLevelScore7 == 0)
this.Star.GetComponent<Renderer>().material.mainTexture = this.StarGold0;
}
}
}
