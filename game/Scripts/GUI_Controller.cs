/*
 * Runs the menu scene and the in-level interface: it opens and closes panels, restores the saved
 * sound and quality settings, shows the red gem, flower and mushroom counters, and loads scenes
 * behind a progress screen. Every Open_ and Exit_ method toggles GameObjects and then calls an
 * ImIn method. That method records the current screen in one of two bool groups, one for the menu
 * and one for levels. Update turns the Escape key into a WhereIam call, and WhereIam reads those
 * flags to choose the reverse step. Counters are static and reached through the static Instance,
 * which Awake sets. Start then branches on build index 0, the menu, versus any level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUI_Controller : MonoBehaviour {

public menuSoundController menuSounds;
public countdownTimerAds _countdownTimerAds;
public checkApksCoins _checkApksCoins;
public GPautentication _GPautentication;
    public GameObject exit_gui;
    
    /// <summary>
    /// Last formatted text of each counter, rebuilt by the Refresh and ScoreChanged methods each
    /// time a counter changes.
    /// </summary>
    public static string displayRedGemPoints;
    public static string displayFlowersPoints;
    public static string displayMushroomsPoints;
    /// <summary>
    /// In the menu these hold the saved totals read from PlayerPrefs; in a level Start sets them to
    /// 0 and the UpdateScore methods count pickups up from there.
    /// </summary>
    public static int score = 0; // red gem
    public static int scoreFlowers = 0; // yellow flowers
    public static int scoreMushrooms = 0; // white mushrooms
    /// <summary>
    /// Labels that show the three counters; the static ScoreChanged methods reach them through
    /// Instance.
    /// </summary>
    public Text DisplayCounter;
    public Text DisplayCounterFlowers;
    public Text DisplayCounterMushrooms;
    public Text TimerAds;
	/// <summary>
	/// Copy of the TimerAds label text, taken in Start only when the menu scene is loaded.
	/// </summary>
	public string TimerAdsString;

	/// <summary>
	/// Handle of the scene load in progress, polled by LoadALevel until isDone.
	/// </summary>
	AsyncOperation async;
	public GameObject LoadingScreen;
	public GameObject LoadingScreen_ProgressBar;
	public Text LoadingScreen_Text;
	/// <summary>
	/// Load progress in whole percent (0 to 100), starts at 0 and is recomputed each frame while a
	/// scene loads.
	/// </summary>
	int loadProgress;

	public GameObject Button_Menu_Play; // Hide on Charcters_GUI
	public GameObject Button_Menu_Settings; // Hide on Charcters_GUI
	public GameObject Button_Menu_Characters; // Hide on Charcters_GUI

    public GameObject Button_EarnCoins; // Hide on EarnCoins_GUI
    public GameObject Menu_3DM3_Logo; // Hide on return to Main Menu

    public GameObject GUI_Menu_Characters;
    public GameObject GUI_Menu_CharactersChilds;
	public GameObject GUI_Menu_EarnCoins;
	public GameObject GUI_Menu_LevelChoose; // Hide on Back Button
	public GameObject GUI_Menu_Settings; // Hide on Back Button
	public GameObject GUI_Menu_LackCoins;
	public GameObject GUI_Menu_SignOut;
	public GameObject GUI_Menu_QuitGame; // Yes or No Exiting from game
	public GameObject GUI_Menu_NoInternet; // Box appears when you don't have internet
	public GameObject GUI_Congratulations; // %100 %%
	public GameObject GUI_Menu_Settings_PP; // Privacy Policy page
	public GameObject GUI_Menu_Settings_Languages; // Language settings
	public GameObject GUI_Menu_Settings_Credits; // Credits page
	public GameObject GUI_Menu_Settings_Credits_Background; // Credits background hider

	public Toggle Sounds_Settings;
	public Toggle Quality_Settings;

	// Image BUTTONS - for locked buttons to change color to == LOCKED!
	public Image button_shop_videoad;
	public Image button_shop_videoad_tv;
	public Image button_level_1s01; // Reset button
	public Image button_level_2s01;
	public Image button_level_3s01;
	public Image button_level_4s01;
	public Image button_level_5s01;
	public Image button_level_6s01;
	public Image button_level_7s01;
	public Image button_level_8s01;
	public Image button_level_1s02; // Reset button
	public Image button_level_2s02;
	public Image button_level_3s02;
	public Image button_level_4s02;
	public Image button_level_5s02;
	public Image button_level_6s02;
	public Image button_level_7s02;
	public Image button_level_8s02;
	public Image button_level_1s03; // Reset button
	public Image button_level_2s03;
	public Image button_level_3s03;
	public Image button_level_4s03;
	public Image button_level_5s03;
	public Image button_level_6s03;
	public Image button_level_7s03;
	public Image button_level_8s03;
	public Image button_level_1s04; // Reset button
	public Image button_level_2s04;
	public Image button_level_3s04;
	public Image button_level_4s04;
	public Image button_level_5s04;
	public Image button_level_6s04;
	public Image button_level_7s04;
	public Image button_level_8s04;

	public GameObject logoutFBbutton;

    bool admobIntStart;

    /// <summary>
    /// Build index of the loaded scene, set in Start; 0 selects the menu branch in Start,
    /// TimerAdsText, Load_ID_Level and WhereIam.
    /// </summary>
    int currentLevelID; // current level ID = ex 0 = MainMenu

	/// <summary>
	/// Menu-screen flags: each ImIn method for the menu sets exactly one of these true and the
	/// other eleven false, so WhereIam can tell which panel Escape should close.
	/// </summary>
	bool inMainMenu, inLevelChoose, inCharacterChoose, inEarnCoins, inLackCoins, inSettings, inSettingsCredits, inSettingsPP, inSettingsLanguages, inSettingsGPG, inQuitGame, inNoInternet;
	/// <summary>
	/// Level-screen flags, kept the same way by ImInLevel, ImInPause, ImInEndLevel, ImInZeroPoints
	/// and ImInNoInternetInGame.
	/// </summary>
	bool inLevel, inPause, inEndLevel, inZeroPoints, inNoInternetInGame;

	Text loadingTxt;
	/// <summary>
	/// Base loading label captured before a load starts, so each frame's percent text is built from
	/// it rather than appended to the previous frame's text.
	/// </summary>
	string loadingTxtString;

	/// <summary>
	/// Points at the most recently awakened controller; the static score methods need it set before
	/// they run.
	/// </summary>
	public static GUI_Controller Instance;

	/// <summary>
	/// Awake sets Instance before any Start runs, then writes a score key for levels 2 to 8 of all
	/// four seasons, so the HasKey checks in LevelUnlockLogic, the level buttons and
	/// CheckIfCongrats find these 28 keys present.
	/// </summary>
	private void Awake ()
    {
        Instance = this;

        // SEASON 1
        PlayerPrefs.SetString ("Level2_S01_score", "l2s01unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level3_S01_score", "l3s01unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level4_S01_score", "l4s01unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level5_S01_score", "l5s01unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level6_S01_score", "l6s01unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level7_S01_score", "l7s01unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level8_S01_score", "l8s01unlock"); // level unlocked!
		// SEASON 2
		PlayerPrefs.SetString ("Level2_S02_score", "l2s02unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level3_S02_score", "l3s02unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level4_S02_score", "l4s02unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level5_S02_score", "l5s02unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level6_S02_score", "l6s02unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level7_S02_score", "l7s02unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level8_S02_score", "l8s02unlock"); // level unlocked!
		// SEASON 3
		PlayerPrefs.SetString ("Level2_S03_score", "l2s03unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level3_S03_score", "l3s03unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level4_S03_score", "l4s03unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level5_S03_score", "l5s03unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level6_S03_score", "l6s03unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level7_S03_score", "l7s03unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level8_S03_score", "l8s03unlock"); // level unlocked!
		// SEASON 4
		PlayerPrefs.SetString ("Level2_S04_score", "l2s04unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level3_S04_score", "l3s04unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level4_S04_score", "l4s04unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level5_S04_score", "l5s04unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level6_S04_score", "l6s04unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level7_S04_score", "l7s04unlock"); // level unlocked!
		PlayerPrefs.SetString ("Level8_S04_score", "l8s04unlock"); // level unlocked!
	}

	void Start ()
    {
        // Asks for 60 frames per second; the platform may still cap or ignore it.
        Application.targetFrameRate = 60;
        
        // Loads the interstitial up front so it has time to be ready when a Load_ID method later
        // calls _showInterstitial.
        AdmobVNTIS_Interstitial._loadInterstitialAd (); // load intersitial
        
		// Application.loadedLevel gives the build index of the loaded scene; index 0 is treated as
		// the main menu throughout.
		currentLevelID = Application.loadedLevel; // refresh ID
		// Time.timeScale is global and survives scene loads, so a scene entered after pausing
		// would start frozen without this reset to 1.
		UnPause_Game();

        // The menu shows saved totals, while a level starts its own counts from zero.
        if ( currentLevelID == 0 )
        {
			ImInMainMenu();
			RefreshCoinPoints();
			RefreshFlowerPoints();
			RefreshMushroomPoints();
        }
        else
        {
			ImInLevel();
            score = 0;
            scoreFlowers = 0;
            scoreMushrooms = 0;
        }

		// Saved settings are applied before the listeners are attached, so restoring the toggles
		// here does not run the handlers a second time through onValueChanged.
		SetTogglers ();
		SetTogglersQuality ();
		Sounds_Settings.onValueChanged.AddListener(Sounds_Settings_Toggle);
		Quality_Settings.onValueChanged.AddListener(Quality_Settings_Toggle);

		// If Main Menu Type - 0
		if ( currentLevelID == 0 )
		{
        	// Remembers the timer label's original text before TimerAdsText starts overwriting it.
        	TimerAdsString = TimerAds.text;
			// Menu-only start-up: logs the points bucket, starts season 1 level-choose music and
			// checks whether the completion prize should be shown.
			CheckHowManyPoints();
			LevelChooseMusic.Instance.Season1bool();
			CheckIfCongrats ();
		}

		// Camera adaption for 4:3 devices!
		if (currentLevelID == 0 ) {
			// The field-of-view adjustment applies only in the menu; levels move the loading
			// screen instead.
			Ratio_4_3_check ();
		} else {
			// In levels the loading screen is pushed to local z 135 while x and y stay as they
			// are.
			LoadingScreen.transform.localPosition = new Vector3 (LoadingScreen.transform.localPosition.x, LoadingScreen.transform.localPosition.y, 135); // zoomed out 0
		}
	}

	// Camera field of view change - 4:3 aspect ratio phones
	void Ratio_4_3_check ()
	{
		float screenAspect = Camera.main.aspect;
		// Matches 4:3 screens: 1024/768 gives 1.333, inside 1.30 to 1.35, so the camera gets 59.5;
		// a 16:9 screen gives 1.78 and keeps its field of view.
		if (screenAspect >= 1.30 && screenAspect <= 1.35 )
		{
			Camera.main.fieldOfView = 59.5f;
		}
	}

	// Update - AND/IOS , ESC
	void Update ()
	{
        // Unity reports the Android back button as KeyCode.Escape, so this line handles both the
        // back button and the Escape key. Update still runs while timeScale is 0, so back works on
        // the pause screen too.
        if (Input.GetKeyUp(KeyCode.Escape))
		{
			Return_Android();
		}
	}

	/// <summary>
	/// Copies the countdown text from _countdownTimerAds into the label, but only in the menu scene
	/// where that label is in use.
	/// </summary>
	public void TimerAdsText ()
	{
		if ( currentLevelID == 0 )
		{
		TimerAds.text = _countdownTimerAds.livesTimerAds;
		}
	}
	
	public void Return_Android ()
	{
		// Back navigation depends entirely on the screen flags that WhereIam reads.
		WhereIam (); // below
    }
    public void RefreshCoinPoints ()
    {
        // GetInt returns 0 when the key has never been saved, so a fresh install shows 0; a saved
        // 250 becomes score 250 and the label text "250".
        score = PlayerPrefs.GetInt("SaveTotalScore");
        displayRedGemPoints = string.Format("{0}", score);
        DisplayCounter.text = displayRedGemPoints;
    }
    public void RefreshFlowerPoints()
    {
        scoreFlowers = PlayerPrefs.GetInt("SaveTotalScoreFlowers");
        displayFlowersPoints = string.Format("{0}", scoreFlowers);
        DisplayCounterFlowers.text = displayFlowersPoints;
    }
    public void RefreshMushroomPoints()
    {
        scoreMushrooms = PlayerPrefs.GetInt("SaveTotalScoreMushrooms");
        displayMushroomsPoints = string.Format("{0}", scoreMushrooms);
        DisplayCounterMushrooms.text = displayMushroomsPoints;
    }
	public void Open_Exit_GUI ()
    {
 		// Pause screen: plays the click, shows the banner, activates the exit panel, stops scaled
 		// time and marks the level state as paused so Escape resumes.
 		AndroidNativeSound.Instance.Menu_Plop();
 		AdmobVNTIS._showBanner ();
        exit_gui.SetActive (true);
        Pause_Game ();
		ImInPause ();
    }
	public void Open_Characters_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		// Hides the three main buttons and the logo before showing the characters panel;
		// Exit_Menu_GUI turns them back on.
		Button_Menu_Characters.SetActive (false);
		Button_Menu_Play.SetActive (false);
		Button_Menu_Settings.SetActive (false);
		GUI_Menu_Characters.SetActive (true);
		Menu_3DM3_Logo.SetActive (false);
		ImInCharacterChoose ();
	}
	public void Open_LevelChoose_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		Button_Menu_Characters.SetActive (false);
		Button_Menu_Play.SetActive (false);
		Button_Menu_Settings.SetActive (false);
		GUI_Menu_LevelChoose.SetActive (true);
		Menu_3DM3_Logo.SetActive (false);
		ImInLevelChoose();
		// The bool test on a Unity object is false when the reference is missing or destroyed, so
		// the screen is logged only when an analytics instance exists.
		if (GoogleAnalytics.instance)
		GoogleAnalytics.instance.LogScreen ("Maze3 - Level Choose S01"); // GA - TURN ON / OFF
	}
	public void Open_Settings_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		Button_Menu_Characters.SetActive (false);
		Button_Menu_Play.SetActive (false);
		Button_Menu_Settings.SetActive (false);
		GUI_Menu_Settings.SetActive (true);
		Menu_3DM3_Logo.SetActive (false);
		ImInSettings();
	}
	public void Open_SignOutGP_GUI ()
	{
		// Swaps the settings panel for the sign-out confirmation; Exit_SignOutGP_GUI and the
		// confirmed variant swap it back.
		GUI_Menu_Settings.SetActive (false);
		GUI_Menu_SignOut.SetActive (true);
		ImInSettingsGPG();
	}
	public void Open_EarnCoins_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_CharactersChilds.SetActive (false);
		GUI_Menu_EarnCoins.SetActive (true);
		Button_EarnCoins.SetActive (false);
		// Calls _checkApksCoins.Destroy_Buttons each time the earn-coins panel opens.
		_checkApksCoins.Destroy_Buttons (); // Function for Install other 3DM to get coins - Destroy buttons
		ImInEarnCoins();
	}
	public void Open_LackCoins_GUI ()
	{
		GUI_Menu_CharactersChilds.SetActive (false);
		GUI_Menu_LackCoins.SetActive (true);
		ImInLackCoins();
	}
	public void Open_Credits_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		// Credits, privacy policy and languages only play the click and record the state here; no
		// panel is switched by these methods.
		ImInSettingsCredits();
	}
	public void Open_PP_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		ImInSettingsPP();
	}
	public void Open_Languages_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		ImInSettingsLanguages();
	}
	public void Open_QuitGame_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
  		GUI_Menu_QuitGame.SetActive (true);
		Button_Menu_Characters.SetActive (false);
		Button_Menu_Play.SetActive (false);
		Button_Menu_Settings.SetActive (false);
		Menu_3DM3_Logo.SetActive (false);
		ImInQuitGame();
	}
	public void Open_NoInternet_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
  		GUI_Menu_NoInternet.SetActive (true);
		// Both exit calls reset panels and flags and each plays the click, so ImInNoInternet must
		// come last for Escape to close the no-internet box.
		Exit_EarnCoins_GUI(); // Hide Earn Coins if they come from Main Menu
		Exit_Menu_GUI(); // Hide Main Menu when no internet
		ImInNoInternet();
	}
	public void Open_NoInternet_GUI_InGame ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
  		GUI_Menu_NoInternet.SetActive (true);
		ImInNoInternetInGame();
	}
	public void Open_Congratulations ()
	{
		// The "1000_Prize" key is written in Exit_Congratulations, so once the prize is claimed
		// the panel never shows again.
		if (!PlayerPrefs.HasKey ("1000_Prize")) {
			GUI_Congratulations.SetActive (true);
			Button_Menu_Characters.SetActive (false);
			Button_Menu_Play.SetActive (false);
			Button_Menu_Settings.SetActive (false);
			Menu_3DM3_Logo.SetActive (false);
		}
	}

	/// <summary>
	/// Handles both the user flipping the sound toggle and SetTogglers restoring the saved state.
	/// Exactly one of "Audio_Unmuted" and "Audio_Muted" is kept in PlayerPrefs, and the other is
	/// deleted.
	/// </summary>
	public void Sounds_Settings_Toggle (bool isUnMuted)
	{
		if (isUnMuted) {
			AndroidNativeSound.Instance.NativeSound_UnMute (); // Sounds Unmuted!
			// Assigning the value the toggle already has does not raise onValueChanged again, so
			// setting isOn inside its own handler does not loop.
			Sounds_Settings.isOn = true;
			AudioListener.volume = 1f;
			PlayerPrefs.SetString ("Audio_Unmuted", "auun"); // Set String Sound - Unmuted
			PlayerPrefs.DeleteKey ("Audio_Muted"); // Delete String Sound - Muted
		} else {
			Sounds_Settings.isOn = false;
			// AudioListener.volume 0 silences Unity audio globally; the native sound player is
			// muted separately through AndroidNativeSound.
			AudioListener.volume = 0f;
			if (AndroidNativeAudio.checkSoundPoolBool (false)) { // false - that means that your sound will be HEARD - in music - not clicked and heard sound!
				AndroidNativeSound.Instance.NativeSound_Mute (); // Sounds Muted!
				AndroidNativeSound.Instance.Menu_Plop (); // last sound 
			}
			PlayerPrefs.SetString ("Audio_Muted", "aumu"); // Set String Sound - Muted
			PlayerPrefs.DeleteKey ("Audio_Unmuted"); // Delete String Sound - Unmuted
		}
	}

	public void GA_Sounds_Settings_Toggle (bool GA_isUnMuted)
	{
		// Logs only while the settings screen is the recorded state, so calls made while restoring
		// saved settings at start-up send nothing.
		if (inSettings) {
			if (GA_isUnMuted) {
				if (GoogleAnalytics.instance)
					GoogleAnalytics.instance.LogScreen ("Maze3 - Mute Off");
			} else {
				if (GoogleAnalytics.instance)
					GoogleAnalytics.instance.LogScreen ("Maze3 - Mute On");
			}
		}
	}

	public void GA_Quality_Settings_Toggle (bool GA_isHiQuality)
	{
		if (inSettings) {
			if (GA_isHiQuality) {
				if (GoogleAnalytics.instance)
					GoogleAnalytics.instance.LogScreen ("Maze3 - Hi Quality");
			} else {
				if (GoogleAnalytics.instance)
					GoogleAnalytics.instance.LogScreen ("Maze3 - Low Quality");
			}
		}
	}

	/// <summary>
	/// Quality counterpart of Sounds_Settings_Toggle: it switches to quality level 3 or 2 and keeps
	/// exactly one of "Hi_Quality" and "Lo_Quality" in PlayerPrefs.
	/// </summary>
	public void Quality_Settings_Toggle (bool isHiQuality)
	{
		if (isHiQuality) {
			// Plays the click only when AndroidNativeSound.Instance.FileID is non-zero.
			if (AndroidNativeSound.Instance.FileID != 0) {
				AndroidNativeSound.Instance.Menu_Plop ();
			}
			Quality_Settings.isOn = true;
			// The index refers to the project's quality list; true also applies expensive changes
			// such as anti-aliasing at once.
			QualitySettings.SetQualityLevel (3, true);
			PlayerPrefs.SetString ("Hi_Quality", "hiqu");
			PlayerPrefs.DeleteKey ("Lo_Quality");
		} else {
			if (AndroidNativeSound.Instance.FileID != 0) {
				AndroidNativeSound.Instance.Menu_Plop ();
			}
			Quality_Settings.isOn = false;
			QualitySettings.SetQualityLevel (2, true);
			PlayerPrefs.SetString ("Lo_Quality", "loqu");
			PlayerPrefs.DeleteKey ("Hi_Quality");
		}
	}

	void SetTogglers ()
	{
		// "Audio_Muted" is checked first, so it wins if both keys exist; with neither key the
		// toggle keeps its scene value and no audio setting is changed.
		if (PlayerPrefs.HasKey ("Audio_Muted")) { // Mute = false
			Sounds_Settings_Toggle (false);
		} else if (PlayerPrefs.HasKey ("Audio_Unmuted")) { // Mute = true
			Sounds_Settings_Toggle (true);
		}
	}

	void SetTogglersQuality ()
	{
		if (PlayerPrefs.HasKey ("Hi_Quality")) { // Hi Quality
			Quality_Settings_Toggle (true);
		} else if (PlayerPrefs.HasKey ("Lo_Quality")) { // Lo Quality
			Quality_Settings_Toggle (false);
		} else {
			// With no saved choice the toggle is only shown off; SetQualityLevel is not called, so
			// the current quality level stays.
			Quality_Settings.isOn = false;
		}
	}

	public void Resume_Exit_GUI ()
    {
		AndroidNativeSound.Instance.Menu_Plop();
		// Reverses Open_Exit_GUI: it hides the banner, restores time, closes the exit panel and
		// returns the state to in-level.
		AdmobVNTIS._hideBanner ();
        UnPause_Game ();
        exit_gui.SetActive (false);
		ImInLevel ();
    }
	public void Exit_Level_SwitchOffAdBanner ()
	{
		// Lets a caller hide the banner on its own when leaving a level from the pause panel.
		AdmobVNTIS._hideBanner ();
    }
	/// <summary>
	/// Restores the plain main menu from characters, level choose or settings. WhereIam uses it as
	/// the back step for both characters and settings, and Open_NoInternet_GUI calls it too.
	/// </summary>
	public void Exit_Menu_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		Button_Menu_Characters.SetActive (true);
		Button_Menu_Play.SetActive (true);
		Button_Menu_Settings.SetActive (true);
		GUI_Menu_Characters.SetActive (false);
		GUI_Menu_LevelChoose.SetActive (false);
		GUI_Menu_Settings.SetActive (false);
		Menu_3DM3_Logo.SetActive (true);
		ImInMainMenu();
	}
	public void Exit_Menu_GUI_LevelChoose ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		Button_Menu_Characters.SetActive (true);
		Button_Menu_Play.SetActive (true);
		Button_Menu_Settings.SetActive (true);
		GUI_Menu_Characters.SetActive (false);
		GUI_Menu_LevelChoose.SetActive (false);
		GUI_Menu_Settings.SetActive (false);
		Menu_3DM3_Logo.SetActive (true);
		// Differs from Exit_Menu_GUI only in telling LevelChooseMusic to fade out of the
		// level-choose music.
		LevelChooseMusic.Instance.FadeInExitLevelChoose ();
		ImInMainMenu();
	}
	public void Exit_SignOutGP_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_Settings.SetActive (true);
		GUI_Menu_SignOut.SetActive (false);
		ImInSettings();
	}
	public void Exit_SignOutGP_confirmed_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
  		// Signs out through _GPautentication before returning to the settings panel; the cancel
  		// path Exit_SignOutGP_GUI skips this call.
  		_GPautentication.SignOut();
		GUI_Menu_Settings.SetActive (true);
		GUI_Menu_SignOut.SetActive (false);
		ImInSettings();
	}
	public void Exit_EarnCoins_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_CharactersChilds.SetActive (true);
		GUI_Menu_EarnCoins.SetActive (false);
		Button_EarnCoins.SetActive (true);
		ImInCharacterChoose();
	}
	public void Exit_LackCoins_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_CharactersChilds.SetActive (true);
		GUI_Menu_LackCoins.SetActive (false);
		ImInCharacterChoose();
	}
	/// <summary>
	/// Hides the lack-coins box and records the earn-coins state; this method does not activate the
	/// earn-coins panel itself.
	/// </summary>
	public void Exit_LackCoins_GoToEarn_GUI ()
	{
		GUI_Menu_LackCoins.SetActive (false);
		ImInEarnCoins();
	}
	public void Exit_PopupPP_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_Settings.SetActive (true);
		GUI_Menu_Settings_PP.SetActive (false);
		ImInSettings();
	}
	public void Exit_PopupLanguages_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_Settings.SetActive (true);
		GUI_Menu_Settings_Languages.SetActive (false);
		ImInSettings();
	}
	public void Exit_Credits_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_Settings.SetActive (true);
		GUI_Menu_Settings_Credits.SetActive (false);
		GUI_Menu_Settings_Credits_Background.SetActive (false);
		ImInSettings();
	}
	public void Exit_QuitGame_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_QuitGame.SetActive (false);
		Button_Menu_Characters.SetActive (true);
		Button_Menu_Play.SetActive (true);
		Button_Menu_Settings.SetActive (true);
		Menu_3DM3_Logo.SetActive (true);
		ImInMainMenu();
	}
	public void Exit_NoInternet_GUI ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_NoInternet.SetActive (false);
		ImInMainMenu();
	}
	public void Exit_NoInternet_GUI_InGame ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		GUI_Menu_NoInternet.SetActive (false);
		// Back from the in-game no-internet box goes to the zero-points state, where Escape then
		// loads the menu.
		ImInZeroPoints();
	}
	public void Exit_Congratulations ()
	{
		GUI_Congratulations.SetActive (false);
		Button_Menu_Characters.SetActive (true);
		Button_Menu_Play.SetActive (true);
		Button_Menu_Settings.SetActive (true);
		Menu_3DM3_Logo.SetActive (true);
		// The prize key is written before the coins are added, so CheckIfCongrats on a later menu
		// load cannot grant the 1000 again.
		PlayerPrefs.SetString ("1000_Prize", "prize");
        UpdateScoreForCongratulations();
    }
    public void QuitGame ()
    {
        // Application.Quit has no effect in the Editor, so the printed "EXIT" is the only visible
        // sign there.
        Application.Quit();
        print ("EXIT");
    }

	public void Pause_Game ()
    {
        // Scaled time, physics and WaitForSeconds stop at 0; unscaled input and Update keep
        // running.
        Time.timeScale = 0f;
    }
	public void UnPause_Game ()
    {
        Time.timeScale = 1f;
    }

	public void Open_3DM1_GP () {
  		AndroidNativeSound.Instance.Menu_Plop();
  		Application.OpenURL("market://details?id=com.lorrorix.Maze"); // Open store page "SEE MORE GAMES"
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - 3DM1 GP"); // GA - TURN ON / OFF
	}
	public void Open_3DM2_GP () {
  		AndroidNativeSound.Instance.Menu_Plop();
  		Application.OpenURL("market://details?id=com.lorrorix.Maze2"); // Open store page "SEE MORE GAMES"
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - 3DM2 GP"); // GA - TURN ON / OFF
	}
	public void Open_PP_lorrorix () {
  		AndroidNativeSound.Instance.Menu_Plop();
  		// Opens the privacy policy in the external browser.
  		Application.OpenURL("http://lorrorix.pl/privacy-policy"); // Privacy policy page
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - PrivacyPolicy web"); // GA - TURN ON / OFF
	}
    
	public void CheckHowManyPoints () {
		// Logs one bucket for the saved "SumPoints": 1500 falls in the 1000-2000 bucket, exactly
		// 1000 in 500-1000, and anything below 500 logs nothing.
		int checkpoints = PlayerPrefs.GetInt("SumPoints");
		if (checkpoints >= 500 && checkpoints <= 1000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 500-1000");
		} else if (checkpoints > 1000 && checkpoints <= 2000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 1000-2000");
		} else if (checkpoints > 2000 && checkpoints <= 3000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 2000-3000");
		} else if (checkpoints > 3000 && checkpoints <= 5000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 3000-5000");
		} else if (checkpoints > 5000 && checkpoints <= 10000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 5000-10000");
		} else if (checkpoints > 10000 && checkpoints <= 20000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 10000-20000");
		} else if (checkpoints > 20000 && checkpoints <= 30000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 20000-30000");
		} else if (checkpoints > 30000) {
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Points: 30000-n");
		}
	}

	/// <summary>
	/// Static so pickups can update the label without a reference; it dereferences Instance, so it
	/// only works after Awake has run.
	/// </summary>
	public static void ScoreChanged() {
		displayRedGemPoints = string.Format ("{0}", score);
		Instance.DisplayCounter.text = displayRedGemPoints;
	}
	public static void ScoreChangedFlowers() {
		displayFlowersPoints = string.Format ("{0}", scoreFlowers);
		Instance.DisplayCounterFlowers.text = displayFlowersPoints;
	}
	public static void ScoreChangedMushrooms() {
		displayMushroomsPoints = string.Format ("{0}", scoreMushrooms);
		Instance.DisplayCounterMushrooms.text = displayMushroomsPoints;
	}

    public static void UpdateScore()
    {
        // Adds one pickup to the live count only; these methods do not write to PlayerPrefs.
        score++;
		ScoreChanged ();
    }
    public static void UpdateScoreFlowers()
    {
        scoreFlowers++;
		ScoreChangedFlowers ();
    }
    public static void UpdateScoreMushrooms()
    {
        scoreMushrooms++;
		ScoreChangedMushrooms ();
    }
	public void UpdateScoreForCongratulations ()
	{
		// Adds to the live count and to the saved total separately. With 250 saved in the menu
		// both become 1250, but in a level the live count started from 0.
		score = score + 1000;
		PlayerPrefs.SetInt ("SaveTotalScore", 1000 + PlayerPrefs.GetInt ("SaveTotalScore")); 
		ScoreChanged ();
		AndroidNativeSound.Instance.Unlocked_Character();
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - 1000 Prize");
	}
	public void UpdateScoreForAppInstalled ()
	{
		score = score + 100;
		PlayerPrefs.SetInt ("SaveTotalScore", 100 + PlayerPrefs.GetInt ("SaveTotalScore")); 
		ScoreChanged ();
		AndroidNativeSound.Instance.Unlocked_Character();
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - 3DM1 Installed");

		// Marks the reward as claimed only when the matching installed key exists, then removes
		// the earn buttons through _checkApksCoins.
		if ( PlayerPrefs.HasKey ("Maze1_installed") )
		{
			PlayerPrefs.SetString ("Maze1_installed_Claimed", "m1inc");
			_checkApksCoins.Destroy_Buttons ();
		}
	}
	public void UpdateScoreForAppInstalled2 ()
	{
		score = score + 100;
		PlayerPrefs.SetInt ("SaveTotalScore", 100 + PlayerPrefs.GetInt ("SaveTotalScore")); 
		ScoreChanged ();
		AndroidNativeSound.Instance.Unlocked_Character();
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - 3DM2 Installed");

		if ( PlayerPrefs.HasKey ("Maze2_installed") )
		{
			PlayerPrefs.SetString ("Maze2_installed_Claimed", "m1inc2");
			_checkApksCoins.Destroy_Buttons ();
		}
	}
	public void UpdateScoreForDailyVideo ()
	{
		// Daily video reward: 25 added to both the live score and the saved total, for example 100
		// becomes 125.
		score = score + 25;
		PlayerPrefs.SetInt ("SaveTotalScore", 25 + PlayerPrefs.GetInt ("SaveTotalScore")); 
		ScoreChanged ();
		AndroidNativeSound.Instance.Unlocked_Character();
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - DailyVideo watched");
	}
	public void WatchedVideoAd_Daily ()
	{
		ColorFadeVideoAdGold ();
		// With no "AdsTimer" key yet a new countdown is started; otherwise the existing one is
		// read back.
		if (!PlayerPrefs.HasKey ("AdsTimer")) {
			_countdownTimerAds.StartCounter ();
		} else {
			_countdownTimerAds.ReadCounter ();
		}
	}
	public void ColorFadeVideoAdGold ()
	{
		// Dims both video-ad images to grey (0.32) while the daily reward is on cooldown;
		// RestoreVideoAdGold sets their own colours back.
		button_shop_videoad.GetComponent<Image>().color = new Color (0.32f, 0.32f, 0.32f, 1.00f);
		button_shop_videoad_tv.GetComponent<Image>().color = new Color (0.32f, 0.32f, 0.32f, 1.00f);
	}
	public void RestoreVideoAdGold ()
	{
		button_shop_videoad.GetComponent<Image>().color = new Color (0.54f, 0.55f, 0.00f, 1.00f);
		button_shop_videoad_tv.GetComponent<Image>().color = new Color (1.00f, 1.00f, 1.00f, 1.00f);
	}

	public void Load_ID_Level (int levelID)
	{
		// Time is restored first because LoadALevel waits with WaitForSeconds, which uses scaled
		// time and would never finish while timeScale is 0.
		UnPause_Game ();
  		AndroidNativeSound.Instance.Menu_Plop();
		// Returning to the menu (index 0) shows no interstitial; every level load does.
		if ( levelID != 0 ) 
			AdmobVNTIS_Interstitial._showInterstitial (); // show interstitial
		// Captures the bare label before the coroutine starts writing percentages into it.
		loadingTxtString = LoadingScreen_Text.text;
		if ( currentLevelID == 0 )
			GUI_Menu_LevelChoose.SetActive (false);
		StartCoroutine (LoadALevel(levelID));
    }
	public void Load_ID_Languages ()
	{
		loadingTxtString = LoadingScreen_Text.text;
		StartCoroutine (LoadALevel(0));
	}
	public void Load_ID_SameLevel ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		AdmobVNTIS_Interstitial._showInterstitial (); // show interstitial
		loadingTxtString = LoadingScreen_Text.text;
		// Reloads the current build index, so the level restarts with counts reset by Start.
		StartCoroutine (LoadALevel(currentLevelID));

		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - InLevel Reload Level"); // GA - TURN ON / OFF
	}
	public void Load_ID_NextLevel ()
	{
  		AndroidNativeSound.Instance.Menu_Plop();
		AdmobVNTIS_Interstitial._showInterstitial (); // show interstitial
		loadingTxtString = LoadingScreen_Text.text;
		// Loads the next build index, so the order of scenes in the build settings defines what
		// the next level is.
		StartCoroutine (LoadALevel(currentLevelID+1));

		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - InLevel Next Level"); // GA - TURN ON / OFF
	}

	/// <summary>
	/// Waits half a second, starts the async load and shows the loading screen, then updates the
	/// label and bar every frame until the load reports done.
	/// </summary>
	public IEnumerator LoadALevel (int index)
	{
		// This delay runs on scaled time, which is why the Load_ID methods restore timeScale
		// before starting the coroutine.
		yield return new WaitForSeconds (0.5f);
		async = SceneManager.LoadSceneAsync (index);
		LoadingScreen.SetActive (true);

		// The first frame shows whatever loadProgress holds, which is 0 on a freshly started
		// controller.
		LoadingScreen_Text.text = loadingTxtString + "... " + loadProgress + "%";
		LoadingScreen_ProgressBar.transform.localScale = new Vector3 (loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
	
		while (!async.isDone)
		{
			// progress runs from 0 to 1, so 0.45 gives 45 and the label reads the base text plus
			// "... 45%", while the bar's x scale is set to 0.45.
			loadProgress = (int) ( async.progress * 100 );
			LoadingScreen_Text.text = loadingTxtString + "... " + loadProgress + "%";
			LoadingScreen_ProgressBar.transform.localScale = new Vector3 (async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
			// Waits one frame between updates so the label and bar redraw.
			yield return null;
		}
	}

	public void Crashlytics_test ()
	{
		exit_gui.SetActive (true);
    }

	/// <summary>
	/// Picks one back action from the screen flags; the checks run in order and the first true flag
	/// wins, and if none is set Escape does nothing.
	/// </summary>
	public void WhereIam () // Detect where i am - Android.. to handle ESC escape button
	{
		// In the menu, Escape from the main menu opens the quit dialog, and from a sub-panel it
		// returns one level up.
		if ( currentLevelID == 0 )
		{
			if ( inMainMenu )
				Open_QuitGame_GUI ();
			else if ( inLevelChoose )
				Exit_Menu_GUI_LevelChoose ();
			else if ( inCharacterChoose )
				Exit_Menu_GUI ();
			else if ( inEarnCoins )
				Exit_EarnCoins_GUI ();
			else if ( inLackCoins )
				Exit_LackCoins_GUI ();
			else if ( inSettings )
				Exit_Menu_GUI ();
			else if ( inSettingsCredits )
				Exit_Credits_GUI ();
			else if ( inSettingsPP )
				Exit_PopupPP_GUI ();
			else if ( inSettingsLanguages )
				Exit_PopupLanguages_GUI ();
			else if ( inSettingsGPG )
				Exit_SignOutGP_GUI ();
			else if ( inQuitGame )
				Exit_QuitGame_GUI ();
			else if ( inNoInternet )
				Exit_NoInternet_GUI ();
		} else {
			// In a level, Escape pauses, resumes from pause, loads the menu from the end and
			// zero-points screens, or closes the no-internet box.
			if ( inLevel )
				Open_Exit_GUI ();
			else if ( inPause )
				Resume_Exit_GUI ();
			else if ( inEndLevel )
				Load_ID_Level (0); // Load MainMenu.unity
			else if ( inZeroPoints )
				Load_ID_Level (0); // Load MainMenu.unity
			else if ( inNoInternetInGame )
				Exit_NoInternet_GUI_InGame ();
		}
	}

	/// <summary>
	/// Each menu ImIn method writes all twelve menu flags, which keeps exactly one of them true; a
	/// new menu state must follow the same rule.
	/// </summary>
	void ImInMainMenu ()
	{
		inMainMenu = true;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
	}

	void ImInLevelChoose ()
	{
		inMainMenu = false;
		inLevelChoose = true;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
	}	

	void ImInCharacterChoose ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = true;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
		// Entering the state also logs the screen name when analytics is present.
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - Characters"); // GA - TURN ON / OFF
	}

	void ImInEarnCoins ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = true;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - Earn Coins"); // GA - TURN ON / OFF
	}

	void ImInLackCoins ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = true;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - Lack Coins"); // GA - TURN ON / OFF
	}
	void ImInSettings ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = true;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - Settings"); // GA - TURN ON / OFF
	}
	void ImInSettingsCredits ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = true;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - Credits"); // GA - TURN ON / OFF
	}
	void ImInSettingsPP ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = true;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - PrivacyPolicy"); // GA - TURN ON / OFF
	}
	void ImInSettingsLanguages ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = true;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - Languages"); // GA - TURN ON / OFF
	}
	void ImInSettingsGPG ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = true;
		inQuitGame = false;
		inNoInternet = false;
		inSettingsLanguages = false;
	}
	void ImInQuitGame ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = true;
		inNoInternet = false;
		inSettingsLanguages = false;
	}
	void ImInNoInternet ()
	{
		inMainMenu = false;
		inLevelChoose = false;
		inCharacterChoose = false;
		inEarnCoins = false;
		inLackCoins = false;
		inSettings = false;
		inSettingsCredits = false;
		inSettingsPP = false;
		inSettingsGPG = false;
		inQuitGame = false;
		inNoInternet = true;
		inSettingsLanguages = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - NoInternet Menu"); // GA - TURN ON / OFF
	}

	// ----------------------- Maze 3 ------------------------- //

	public void ImInLevel ()
	{
		// Level-group counterpart: all five level flags are written so exactly one stays true.
		inLevel = true;
		inPause = false;
		inEndLevel = false;
		inZeroPoints = false;
		inNoInternetInGame = false;
	}
	void ImInPause ()
	{
		inLevel = false;
		inPause = true;
		inEndLevel = false;
		inZeroPoints = false;
		inNoInternetInGame = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - InLevel Pause"); // GA - TURN ON / OFF
	}
	/// <summary>
	/// Public so level logic can mark the end screen, where Escape then loads the menu.
	/// </summary>
	public void ImInEndLevel ()
	{
		inLevel = false;
		inPause = false;
		inEndLevel = true;
		inZeroPoints = false;
		inNoInternetInGame = false;
	}
	public void ImInZeroPoints ()
	{
		inLevel = false;
		inPause = false;
		inEndLevel = false;
		inZeroPoints = true;
		inNoInternetInGame = false;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - InLevel Zero Points"); // GA - TURN ON / OFF
	}
	void ImInNoInternetInGame ()
	{
		inLevel = false;
		inPause = false;
		inEndLevel = false;
		inZeroPoints = false;
		inNoInternetInGame = true;
		if (GoogleAnalytics.instance)
			GoogleAnalytics.instance.LogScreen ("Maze3 - InLevel NoInternet"); // GA - TURN ON / OFF
	}

	/// <summary>
	/// Tints every level 2 to 8 button whose score key exists, using the red RGB (1, 0, 0.18);
	/// level 1 buttons are not touched.
	/// </summary>
	public void LevelUnlockLogic ()
	{
		if ( PlayerPrefs.HasKey ("Level2_S01_score")) {
			button_level_2s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level3_S01_score")) {
			button_level_3s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level4_S01_score")) {
			button_level_4s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level5_S01_score")) {
			button_level_5s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level6_S01_score")) {
			button_level_6s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level7_S01_score")) {
			button_level_7s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level8_S01_score")) {
			button_level_8s01.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level2_S02_score")) {
			button_level_2s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level3_S02_score")) {
			button_level_3s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level4_S02_score")) {
			button_level_4s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level5_S02_score")) {
			button_level_5s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level6_S02_score")) {
			button_level_6s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level7_S02_score")) {
			button_level_7s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level8_S02_score")) {
			button_level_8s02.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level2_S03_score")) {
			button_level_2s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level3_S03_score")) {
			button_level_3s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level4_S03_score")) {
			button_level_4s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level5_S03_score")) {
			button_level_5s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level6_S03_score")) {
			button_level_6s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level7_S03_score")) {
			button_level_7s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level8_S03_score")) {
			button_level_8s03.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level2_S04_score")) {
			button_level_2s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level3_S04_score")) {
			button_level_3s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level4_S04_score")) {
			button_level_4s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level5_S04_score")) {
			button_level_5s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level6_S04_score")) {
			button_level_6s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level7_S04_score")) {
			button_level_7s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
		if ( PlayerPrefs.HasKey ("Level8_S04_score")) {
			button_level_8s04.GetComponent<Image>().color = new Color (1.00f, 0.00f, 0.18f, 1.00f);
		}
	}


	/// <summary>
	/// Loads the level only when its score key exists and otherwise plays the denied sound; season
	/// 1 levels 2 to 8 map to build indices 2 to 8.
	/// </summary>
	public void Level2_button ()
	{
		if ( PlayerPrefs.HasKey ("Level2_S01_score") ) { // If Level 2 is unlocked...
			Load_ID_Level (2);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level3_button ()
	{
		if ( PlayerPrefs.HasKey ("Level3_S01_score") ) { // If Level 3 is unlocked...
			Load_ID_Level (3);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level4_button ()
	{
		if ( PlayerPrefs.HasKey ("Level4_S01_score") ) { // If Level 4 is unlocked...
			Load_ID_Level (4);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level5_button ()
	{
		if ( PlayerPrefs.HasKey ("Level5_S01_score") ) { // If Level 5 is unlocked...
			Load_ID_Level (5);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level6_button ()
	{
		if ( PlayerPrefs.HasKey ("Level6_S01_score") ) { // If Level 6 is unlocked...
			Load_ID_Level (6);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level7_button ()
	{
		if ( PlayerPrefs.HasKey ("Level7_S01_score") ) { // If Level 7 is unlocked...
			Load_ID_Level (7);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level8_button ()
	{
		if ( PlayerPrefs.HasKey ("Level8_S01_score") ) { // If Level 8 is unlocked...
			Load_ID_Level (8);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	/// <summary>
	/// Season 2 levels map to build index 8 plus the level number, so level 2 loads scene 10 and
	/// level 8 loads scene 16.
	/// </summary>
	public void Level2_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level2_S02_score") ) { // If Level 2 is unlocked...
			Load_ID_Level (10);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level3_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level3_S02_score") ) { // If Level 3 is unlocked...
			Load_ID_Level (11);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level4_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level4_S02_score") ) { // If Level 4 is unlocked...
			Load_ID_Level (12);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level5_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level5_S02_score") ) { // If Level 5 is unlocked...
			Load_ID_Level (13);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level6_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level6_S02_score") ) { // If Level 6 is unlocked...
			Load_ID_Level (14);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level7_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level7_S02_score") ) { // If Level 7 is unlocked...
			Load_ID_Level (15);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level8_S02_button ()
	{
		if ( PlayerPrefs.HasKey ("Level8_S02_score") ) { // If Level 8 is unlocked...
			Load_ID_Level (16);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	/// <summary>
	/// Season 3 uses an offset of 16: level 2 loads scene 18 and level 8 loads scene 24.
	/// </summary>
	public void Level2_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level2_S03_score") ) { // If Level 2 is unlocked...
			Load_ID_Level (18);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level3_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level3_S03_score") ) { // If Level 3 is unlocked...
			Load_ID_Level (19);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level4_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level4_S03_score") ) { // If Level 4 is unlocked...
			Load_ID_Level (20);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level5_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level5_S03_score") ) { // If Level 5 is unlocked...
			Load_ID_Level (21);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level6_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level6_S03_score") ) { // If Level 6 is unlocked...
			Load_ID_Level (22);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level7_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level7_S03_score") ) { // If Level 7 is unlocked...
			Load_ID_Level (23);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level8_S03_button ()
	{
		if ( PlayerPrefs.HasKey ("Level8_S03_score") ) { // If Level 8 is unlocked...
			Load_ID_Level (24);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	/// <summary>
	/// Season 4 uses an offset of 24: level 2 loads scene 26 and level 8 loads scene 32.
	/// </summary>
	public void Level2_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level2_S04_score") ) { // If Level 2 is unlocked...
			Load_ID_Level (26);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level3_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level3_S04_score") ) { // If Level 3 is unlocked...
			Load_ID_Level (27);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level4_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level4_S04_score") ) { // If Level 4 is unlocked...
			Load_ID_Level (28);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level5_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level5_S04_score") ) { // If Level 5 is unlocked...
			Load_ID_Level (29);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level6_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level6_S04_score") ) { // If Level 6 is unlocked...
			Load_ID_Level (30);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level7_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level7_S04_score") ) { // If Level 7 is unlocked...
			Load_ID_Level (31);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	public void Level8_S04_button ()
	{
		if ( PlayerPrefs.HasKey ("Level8_S04_score") ) { // If Level 8 is unlocked...
			Load_ID_Level (32);
		} else { // Else...
  			AndroidNativeSound.Instance.Access_Denied();
		}
	}
	/// <summary>
	/// Logs which season page of level choose is open; S01 is logged by Open_LevelChoose_GUI.
	/// </summary>
	public void GA_LC_S02 () // GA - TURN ON / OFF
	{
		{
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Level Choose S02");
		}
	}
	public void GA_LC_S03 () // GA - TURN ON / OFF
	{
		{
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Level Choose S03");
		}
	}
	public void GA_LC_S04 () // GA - TURN ON / OFF
	{
		{
			if (GoogleAnalytics.instance)
				GoogleAnalytics.instance.LogScreen ("Maze3 - Level Choose S04");
		}
	}
	/// <summary>
	/// Returns at the first missing key. The prize panel is reached only when all 28 score keys are
	/// present and the "finished" key of level 8 exists in each of the four seasons.
	/// </summary>
	public void CheckIfCongrats () // Logic for checking 100% or not
	{
		if (!PlayerPrefs.HasKey ("Level2_S01_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level3_S01_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level4_S01_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level5_S01_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level6_S01_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level7_S01_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level8_S01_score")) {return;}

		// A season counts as complete only with its level 8 "finished" key, not just its score
		// keys.
		if (!PlayerPrefs.HasKey ("Level8_S01_finished")) { // Level 8 not completed so return not congrats
			return;
		} 

		if (!PlayerPrefs.HasKey ("Level2_S02_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level3_S02_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level4_S02_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level5_S02_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level6_S02_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level7_S02_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level8_S02_score")) {return;}

		if (!PlayerPrefs.HasKey ("Level8_S02_finished")) { // Level 8 not completed so return not congrats
			return;
		} 

		if (!PlayerPrefs.HasKey ("Level2_S03_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level3_S03_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level4_S03_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level5_S03_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level6_S03_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level7_S03_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level8_S03_score")) {return;}

		if (!PlayerPrefs.HasKey ("Level8_S03_finished")) { // Level 8 not completed so return not congrats
			return;
		} 

		if (!PlayerPrefs.HasKey ("Level2_S04_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level3_S04_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level4_S04_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level5_S04_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level6_S04_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level7_S04_score")) {return;}
		if (!PlayerPrefs.HasKey ("Level8_S04_score")) {return;}

		if (!PlayerPrefs.HasKey ("Level8_S04_finished")) { // Level 8 not completed so return not congrats
			return;
		} 

		// Open_Congratulations still checks the prize key, so this call has no effect once the
		// prize has been claimed.
		Open_Congratulations(); // CONGRATS
	}


}
