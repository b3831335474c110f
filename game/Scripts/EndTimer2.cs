/*
 * Ends a level when the player enters this trigger. It stops the timer, silences audio and hides
 * the play controls, adds the level's counters to the stored totals, fills in the end popup, and
 * starts one of three star-reveal coroutines. The build index read in Start decides the level
 * number shown, which counter is shown as earned coins, and the star thresholds. The loaded scene
 * name decides which unlock key is written. A private flag lets the trigger body run only once per
 * instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EndTimer2 : MonoBehaviour {

    public GUI_Controller script;
    public timer script2;
    public int score;
    public string scorePointsCurrentLevel;
    public string LevelName;
    public int i = 0;
    public int total;
    public Text timeEndLab;
    public GameObject Popup_EndLab;
    public GPautentication _GPautentication;
    public CameraFilterPack_FX_EarthQuake camQuake;
    public GameObject starLeft;
    public GameObject starMiddle;
    public GameObject starRight;
    public GameObject finishTexture;
    public GameObject jostickObj;
    public GameObject onscreenGui;
    public GameObject onscreenGuiMap;
    public Text earnedCoinsText;
    public Text numberLvl;
    public Text sumPoints;
    public int sumPointsInt;
    public string sumPointsString;
    /// <summary>
    /// Build index of the loaded scene, read in Start. Indices 1–32 are treated as four groups of
    /// eight; an index outside that range gets no stars and, above 32, no level number.
    /// </summary>
    int levelNumberID;
    string levelNumberIDstring;
    private bool isLoggedToFB;
    /// <summary>
    /// Set on the first player entry and never cleared here, so a second collision cannot add the
    /// level's counters to the PlayerPrefs totals again.
    /// </summary>
    private bool finished;

    void Start()
    {
        LevelName = Application.loadedLevelName;
        // Application.loadedLevel is the build index, not the scene name; every number-based
        // branch below depends on the build order.
        levelNumberID = Application.loadedLevel;

        Popup_EndLab.transform.localPosition = new Vector3(0, 0, -234);
        // The popup is rescaled only for displays 2800 to 3000 pixels wide and exactly 1440 high;
        // every other resolution keeps the scale set on the object.
        if (Screen.width >= 2800 && Screen.width <= 3000 && Screen.height == 1440){
            Popup_EndLab.transform.localScale = new Vector3(23.71379f, 23.71379f, 23.71379f);
        }
    }

    public void FB_isLogged_EndTimer()
    {
        isLoggedToFB = true;
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player" && !finished)
        {
            finished = true;
            // The timer component is disabled before its points are read, and the points come from
            // the static instance rather than from this reference.
            script2.enabled = false;

            score = timer.Instance.timePoints2;
            // The time text comes from a static string on the timer and is shown unchanged in the
            // popup.
            scorePointsCurrentLevel = timer.textTimePoints;

            AndroidNativeSound.Instance.End_Level();
            finishTexture.SetActive(false);
            jostickObj.SetActive(false);
            
            UltimateController.Instance.StopMoveBecausePopup();
            musicSwitcher.Instance.StopVoices();
            musicSwitcher.Instance.StopMusic();
            
            onscreenGui.SetActive(false);
            onscreenGuiMap.SetActive(false);

            // Running totals are kept by adding this level's static counters to the stored value,
            // once, on the first pass through this trigger.
            PlayerPrefs.SetInt("SaveTotalScore", GUI_Controller.score + PlayerPrefs.GetInt("SaveTotalScore"));
            // The mushroom total grows on every level, even though mushrooms are only shown as
            // coins on the levels in the second branch below.
            PlayerPrefs.SetInt("SaveTotalScoreMushrooms", GUI_Controller.scoreMushrooms + PlayerPrefs.GetInt("SaveTotalScoreMushrooms"));
            
            // Build indices 3 and 11 are the only ones that add flowers to their stored total, and
            // they show flowers as earned coins.
            if (levelNumberID == 3 || levelNumberID == 11){
                PlayerPrefs.SetInt("SaveTotalScoreFlowers", GUI_Controller.scoreFlowers + PlayerPrefs.GetInt("SaveTotalScoreFlowers"));
                earnedCoinsText.text = string.Format("+{0}", GUI_Controller.scoreFlowers);
            } else if (levelNumberID == 25 || levelNumberID == 26 || levelNumberID == 27 || levelNumberID == 32){
                earnedCoinsText.text = string.Format("+{0}", GUI_Controller.scoreMushrooms);
            } else {
                earnedCoinsText.text = string.Format("+{0}", GUI_Controller.score);
            }
            
            LevelNumberText();
            Popup_EndLab.SetActive(true);
            GUI_Controller.Instance.ImInEndLevel();
            sumPointsInt = score + PlayerPrefs.GetInt("SumPoints");
            sumPointsString = string.Format("{0}", sumPointsInt);
            timeEndLab.text = scorePointsCurrentLevel;
            sumPoints.text = sumPointsString;
            PlayerPrefs.SetInt("SumPoints", score + PlayerPrefs.GetInt("SumPoints"));
            SetStars();
            UnlockNextLevel();
            // SendMessage calls the named method on every component of the target's GameObject,
            // and by default it logs an error if none of them has it.
            _GPautentication.SendMessage("UpdateLeaderboardsEndLevel");
            
        }
    }

    /// <summary>
    /// Three-star reveal. The first star appears after 0.4 s, and each later star follows 0.25 s
    /// after the one before. The earthquake filter stays on from the first star until 0.25 s after
    /// the last. WaitForSeconds uses scaled time, so the sequence only advances while
    /// Time.timeScale is above zero.
    /// </summary>
    IEnumerator WaitBetweenStars1st()
    {
        yield return new WaitForSeconds(0.4f);
        starLeft.SetActive(true);
        camQuake.enabled = true;
        yield return new WaitForSeconds(0.25f);
        AndroidNativeSound.Instance.Wink();
        starMiddle.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        AndroidNativeSound.Instance.Wink();
        starRight.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        AndroidNativeSound.Instance.Wink();
        camQuake.enabled = false;
        if (GoogleAnalytics.instance){
            GoogleAnalytics.instance.LogScreen("Maze3 - 3 stars");
        }
    }

    /// <summary>
    /// Two-star reveal, with the same timing as the three-star one but ending after the middle
    /// star.
    /// </summary>
    IEnumerator WaitBetweenStars2nd()
    {
        yield return new WaitForSeconds(0.4f);
        starLeft.SetActive(true);
        camQuake.enabled = true;
        yield return new WaitForSeconds(0.25f);
        AndroidNativeSound.Instance.Wink();
        starMiddle.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        AndroidNativeSound.Instance.Wink();
        camQuake.enabled = false;
        if (GoogleAnalytics.instance){
            GoogleAnalytics.instance.LogScreen("Maze3 - 2 stars");
        }
    }

    /// <summary>
    /// One-star reveal: only the left star, with the quake filter on for 0.25 s.
    /// </summary>
    IEnumerator WaitBetweenStars3rd()
    {
        yield return new WaitForSeconds(0.4f);
        starLeft.SetActive(true);
        camQuake.enabled = true;
        yield return new WaitForSeconds(0.25f);
        AndroidNativeSound.Instance.Wink();
        camQuake.enabled = false;
        if (GoogleAnalytics.instance){
            GoogleAnalytics.instance.LogScreen("Maze3 - 1 star");
        }
    }

    /// <summary>
    /// Turns the build index into a number from 1 to 8 within its group of eight. For example, 19
    /// falls in the 17–24 branch and shows 19 − 16 = 3. An index of 8 or less is shown as it is,
    /// including 0. An index above 32 leaves the text unchanged.
    /// </summary>
    void LevelNumberText()
    {
        if (levelNumberID <= 8){
            levelNumberIDstring = string.Format("{0}", levelNumberID);
            numberLvl.text = levelNumberIDstring;
        } else if (levelNumberID > 8 && levelNumberID <= 16){
            levelNumberIDstring = string.Format("{0}", levelNumberID - 8);
            numberLvl.text = levelNumberIDstring;
        } else if (levelNumberID > 16 && levelNumberID <= 24){
            levelNumberIDstring = string.Format("{0}", levelNumberID - 16);
            numberLvl.text = levelNumberIDstring;
        } else if (levelNumberID > 24 && levelNumberID <= 32){
            levelNumberIDstring = string.Format("{0}", levelNumberID - 24);
            numberLvl.text = levelNumberIDstring;
        }
    }

    /// <summary>
    /// Each branch compares the exact scene name. Levels 1 to 7 of a group write the unlock key for
    /// the next level in the same group. A scene name not listed writes nothing.
    /// </summary>
    void UnlockNextLevel()
    {
        if (LevelName == "level1_s01")
        {
            PlayerPrefs.SetString("Level2_S01_score", "l2s01unlock");
        }
        if (LevelName == "level2_s01")
        {
            PlayerPrefs.SetString("Level3_S01_score", "l3s01unlock");
        }
        if (LevelName == "level3_s01")
        {
            PlayerPrefs.SetString("Level4_S01_score", "l4s01unlock");
        }
        if (LevelName == "level4_s01")
        {
            PlayerPrefs.SetString("Level5_S01_score", "l5s01unlock");
        }
        if (LevelName == "level5_s01")
        {
            PlayerPrefs.SetString("Level6_S01_score", "l6s01unlock");
        }
        if (LevelName == "level6_s01")
        {
            PlayerPrefs.SetString("Level7_S01_score", "l7s01unlock");
        }
        if (LevelName == "level7_s01")
        {
            PlayerPrefs.SetString("Level8_S01_score", "l8s01unlock");
        }
        if (LevelName == "level8_s01")
        {
            // The eighth level of each group writes a finished key instead of an unlock key.
            PlayerPrefs.SetString("Level8_S01_finished", "l8s01finished");
        }
        if (LevelName == "level1_s02")
        {
            PlayerPrefs.SetString("Level2_S02_score", "l2s02unlock");
        }
        if (LevelName == "level2_s02")
        {
            PlayerPrefs.SetString("Level3_S02_score", "l3s02unlock");
        }
        if (LevelName == "level3_s02")
        {
            PlayerPrefs.SetString("Level4_S02_score", "l4s02unlock");
        }
        if (LevelName == "level4_s02")
        {
            PlayerPrefs.SetString("Level5_S02_score", "l5s02unlock");
        }
        if (LevelName == "level5_s02")
        {
            PlayerPrefs.SetString("Level6_S02_score", "l6s02unlock");
        }
        if (LevelName == "level6_s02")
        {
            PlayerPrefs.SetString("Level7_S02_score", "l7s02unlock");
        }
        if (LevelName == "level7_s02")
        {
            PlayerPrefs.SetString("Level8_S02_score", "l8s02unlock");
        }
        if (LevelName == "level8_s02")
        {
            PlayerPrefs.SetString("Level8_S02_finished", "l8s02finished");
        }
        if (LevelName == "level1_s03")
        {
            PlayerPrefs.SetString("Level2_S03_score", "l2s03unlock");
        }
        if (LevelName == "level2_s03")
        {
            PlayerPrefs.SetString("Level3_S03_score", "l3s03unlock");
        }
        if (LevelName == "level3_s03")
        {
            PlayerPrefs.SetString("Level4_S03_score", "l4s03unlock");
        }
        if (LevelName == "level4_s03")
        {
            PlayerPrefs.SetString("Level5_S03_score", "l5s03unlock");
        }
        if (LevelName == "level5_s03")
        {
            PlayerPrefs.SetString("Level6_S03_score", "l6s03unlock");
        }
        if (LevelName == "level6_s03")
        {
            PlayerPrefs.SetString("Level7_S03_score", "l7s03unlock");
        }
        if (LevelName == "level7_s03")
        {
            PlayerPrefs.SetString("Level8_S03_score", "l8s03unlock");
        }
        if (LevelName == "level8_s03")
        {
            PlayerPrefs.SetString("Level8_S03_finished", "l8s03finished");
        }
        if (LevelName == "level1_s04")
        {
            PlayerPrefs.SetString("Level2_S04_score", "l2s04unlock");
        }
        if (LevelName == "level2_s04")
        {
            PlayerPrefs.SetString("Level3_S04_score", "l3s04unlock");
        }
        if (LevelName == "level3_s04")
        {
            PlayerPrefs.SetString("Level4_S04_score", "l4s04unlock");
        }
        if (LevelName == "level4_s04")
        {
            PlayerPrefs.SetString("Level5_S04_score", "l5s04unlock");
        }
        if (LevelName == "level5_s04")
        {
            PlayerPrefs.SetString("Level6_S04_score", "l6s04unlock");
        }
        if (LevelName == "level6_s04")
        {
            PlayerPrefs.SetString("Level7_S04_score", "l7s04unlock");
        }
        if (LevelName == "level7_s04")
        {
            PlayerPrefs.SetString("Level8_S04_score", "l8s04unlock");
        }
        if (LevelName == "level8_s04")
        {
            PlayerPrefs.SetString("Level8_S04_finished", "l8s04finished");
        }
    }

    public void UnPauseEndTimer()
    {
        // Resumes game time by setting Time.timeScale back to 1. This component does not set the
        // time scale to 0 anywhere itself.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// The thresholds depend on the level's position within its group of eight. Indices 2, 10, 18
    /// and 26 are second in their groups, so 150 points falls between 100 and 200 and starts the
    /// two-star reveal. In each block, the three ranges cover every non-negative integer exactly
    /// once, and negative points start no coroutine.
    /// </summary>
    void SetStars()
    {
        if (levelNumberID == 1 || levelNumberID == 9 || levelNumberID == 17 || levelNumberID == 25){
            if(timer.Instance.timePoints2 >= 120){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 60 && timer.Instance.timePoints2 < 120){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 60 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        if (levelNumberID == 2 || levelNumberID == 10 || levelNumberID == 18 || levelNumberID == 26){
            if(timer.Instance.timePoints2 >= 200){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 100 && timer.Instance.timePoints2 < 200){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 100 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        if (levelNumberID == 3 || levelNumberID == 11 || levelNumberID == 19 || levelNumberID == 27){
            if(timer.Instance.timePoints2 >= 250){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 100 && timer.Instance.timePoints2 < 250){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 100 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        if (levelNumberID == 4 || levelNumberID == 12 || levelNumberID == 20 || levelNumberID == 28){
            if(timer.Instance.timePoints2 >= 350){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 200 && timer.Instance.timePoints2 < 350){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 200 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        if (levelNumberID == 5 || levelNumberID == 13 || levelNumberID == 21 || levelNumberID == 29){
            if(timer.Instance.timePoints2 >= 450){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 200 && timer.Instance.timePoints2 < 450){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 200 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        if (levelNumberID == 6 || levelNumberID == 14 || levelNumberID == 22 || levelNumberID == 30){
            if(timer.Instance.timePoints2 >= 550){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 200 && timer.Instance.timePoints2 < 550){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 200 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        if (levelNumberID == 7 || levelNumberID == 15 || levelNumberID == 23 || levelNumberID == 31){
            if(timer.Instance.timePoints2 >= 650){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 200 && timer.Instance.timePoints2 < 650){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 200 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
        // The eighth level of each group has the highest bars: 850 points for three stars, and
        // above 400 for two.
        if (levelNumberID == 8 || levelNumberID == 16 || levelNumberID == 24 || levelNumberID == 32){
            if(timer.Instance.timePoints2 >= 850){
                StartCoroutine(WaitBetweenStars1st());
            } else if(timer.Instance.timePoints2 > 400 && timer.Instance.timePoints2 < 850){
                StartCoroutine(WaitBetweenStars2nd());
            } else if(timer.Instance.timePoints2 <= 400 && timer.Instance.timePoints2 >= 0){
                StartCoroutine(WaitBetweenStars3rd());
            }
        }
    }
}
