/*
 * Runs both the main menu and the in-level HUD. It keeps the static gold balance `score` in step
 * with PlayerPrefs and the on-screen counter, and it tracks lives, weapon purchases and selection,
 * quality settings, pause fades, the death-and-continue flow and async level loading. Most saved
 * state is the presence or absence of a PlayerPrefs key, not its value. Menu position is a set of
 * bool flags that the ImIn* methods switch, and WhereIam reads them to handle the back key. On
 * death, Healthbar starts MazeDead, which takes a life and freezes time; each continue path adds
 * lives and starts the warm-up countdown that Update runs on unscaled time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Firebase.RemoteConfig;

public class GUIscript2 : MonoBehaviour 
{
	/// <summary>
	/// The load operation that LoadALevel polls once per frame until isDone.
	/// </summary>
	AsyncOperation async;
	public GameObject LoadingScreen; 
	public GameObject LoadingScreen_ProgressBar;
	public Text LoadingScreen_Text;
	/// <summary>
	/// Load percent from 0 to 100, truncated from async.progress; it starts at 0, so the first text
	/// shown reads "LOADING 0%".
	/// </summary>
	private int loadProgress = 0;
	
	/// <summary>
	/// Scene name captured in Start. Comparing it with "menu" decides whether lives, heart and
	/// healthbar widgets are touched, and whether mute buttons are swapped.
	/// </summary>
	private string whatLevelIsLoaded;
	/// <summary>
	/// Build index captured in Start; Start and Return_Android treat 0 as the main menu.
	/// </summary>
	private int loadedLevelID;
	private EndTimer2 scriptEndTimer;
	public TouchCameraC TouchCameraScript;
	public CameraRelativeControl _CRCGUI;
	public GameObject ThirdPCamera;
	public GameObject Map2DCamera;
	public GameObject Map2DPointer;
	public GameObject MapRadar;
	/// <summary>
	/// Set by MapFunction and never cleared here, so once the map has been opened, every
	/// MapFunctionOff resets the camera zoom.
	/// </summary>
	public bool enableOrtoStartValue;	
	/// <summary>
	/// True between MapFunction and MapFunctionOff.
	/// </summary>
	public bool MapFunctionStop;
	public int GetTotalScore;
	/// <summary>
	/// Gold snapshot that MazeDead takes from "SaveTotalScore"; Start copies it into GetTotalScore.
	/// </summary>
	public static int SumTotalScore;
	/// <summary>
	/// Set at the end of MazeDead and cleared by the continue paths; KeepPauseGoogleIAPfix checks
	/// it before freezing time again.
	/// </summary>
	private bool isMazeDead;
	public int index;
	public GameObject MenuOnScreenGUI;
	public GameObject mazeAnimations;
	
	public GameObject MuteButton;
	public GameObject UnMuteButton;
	
	public GameObject PopupMenu;
	public GameObject PopupMenu_MazeDead;
	public GameObject PopupMenu_Shop;
	public GameObject PopupMenu_Settings;
	public GameObject PopupMenu_Quit;
	public GameObject PopupMenu_Retry;
	public GameObject PopupMenu_MoreLives;
	public GameObject PopupMenu_Retry_Button;
	public GameObject PopupMenu_Weapons;
	public GameObject PopupMenu_LevelChoose;
	public GameObject PopupMenu_DailyReward;
	public GameObject PopupMenu_Return_Button;
	public GameObject PopupMenu_TooMuchGold;
	public GameObject PopupMenu_GPG;
	public GameObject PopupMenu_GPG_OFF;
	public GameObject PopupMenu_GPG_ACHV;
	public GameObject PopupMenu_GPG_LEAD;
	
	public GameObject Gold_Indicator;
	public GameObject HeartNcounter;
	
	public GameObject MapOffButton;
	public GameObject MapButton;
	public GameObject OnScreenGUI;
	
	public CanvasGroup fadeCanvasGroup;
	public CanvasGroup fadeCanvasGroup_MazeDead;
	/// <summary>
	/// Text that Update copies into DisplayCounter every frame; only Start and ScoreChanged rebuild
	/// it from score.
	/// </summary>
	public static string displayRedGemPoints;
	public Text DisplayCounter;
	public Text TimerLivesCounter;
	public Text LivesCounter;
	public Text WarmUpTimerText;
	public GameObject WarmUpTimerTextGameObject;
	/// <summary>
	/// Destroyed once a video-ad reward is granted, so that button is gone for the rest of the
	/// scene.
	/// </summary>
	public GameObject WatchVidAd;
	/// <summary>
	/// Records which screen opened the gold shop, so Weapon_Close_Shop can return the player there.
	/// </summary>
	private bool wasInWeaponShop;
	private bool wasInMainShop;
	
	public Image healthbar;
	public Sprite healthbar_0hit;
	public Sprite healthbar_1hit;
	public Sprite healthbar_2hit;
	public Sprite healthbar_3hit;
	public Sprite healthbar_4hit;
	public Sprite healthbar_5hit;
	public Sprite healthbar_6hit;
	public CanvasGroup healthbar_fadeout;
	public Image heart;
	public Sprite heart3;
	public Sprite heart2;
	public Sprite heart1;
	public Sprite heart0;
	public Sprite heart_death;
	
	public GameObject weapon_gun_menu;
	public GameObject weapon_rifle_menu;
	public GameObject weapon_shotgun_menu;
	public GameObject weapon_minigun_menu;
	public GameObject weapon_howitzer_menu;
	public GameObject shop_others_menu;
	public GameObject shop_gold_menu;
	
	public Image button_shop_gold;
	public Image button_shop_others;
	public Image button_settings_fastest;
	public Image button_settings_good;
	public Image button_settings_beautiful;
	public Image button_weapon_gun;
	public Image button_weapon_rifle;
	public Image button_weapon_shotgun;
	public Image button_weapon_minigun;
	public Image button_weapon_howitzer;
	public Sprite button_weapon_selection_green;
	public Sprite button_weapon_selection_red;
	public Image button_buy_weapon;
	public Sprite button_buy_play;
	public Sprite button_buy_10;
	public Sprite button_buy_150;
	public Sprite button_buy_250;
	public Sprite button_buy_350;
	
	/// <summary>
	/// Prices compared with score in the Weapon_*_Buy methods. The buy-button sprites are picked
	/// separately in the Weapon_*_Button methods, so a price change here does not change the sprite
	/// shown.
	/// </summary>
	public int cost_rifle;
	public int cost_shotgun;
	public int cost_minigun;
	public int cost_rpg7;
	
	/// <summary>
	/// Gold balance shared by every instance and static caller; ScoreChanged saves it under
	/// "SaveTotalScore".
	/// </summary>
	public static int score; //score === totalScore
	/// <summary>
	/// In-memory copy of the "LivesNumber" key. It can reach -1, which means out of lives: the
	/// death-heart sprite, the MoreLives popup and the blocked Loadtestlevel.
	/// </summary>
	private int livesNumber = 3;
	private string livesNumberString;
	/// <summary>
	/// Starts true, so the first back press on the menu opens the quit popup.
	/// </summary>
	private bool imInMainMenu = true;
	/// <summary>
	/// Seconds elapsed since the warm-up countdown began, measured in unscaled time.
	/// </summary>
	private float WarmUpTimer;
	private bool WarmUpTimerStart = false;
	/// <summary>
	/// While true, Update drives the countdown text and finally restores timeScale to 1.
	/// </summary>
	private bool WarmUpSystem;
	private float startTimeWarmUp;
	public string textTimeWarmUp;
	
	public CameraFilterPack_Color_GrayScale CamF_grayscale;
	public countdownTimer25min _countdownTimer25min;
	public menuSoundController _menuSounds;
	public GPautentication _GPautenticationWeapons;
	public static GUIscript2 Instance;
	
	//TERRAIN TREE DISTANCE QUALITY
	public Terrain terrainObj;
	
	public Image ChooseLevel_Gray_Tut;
	public Image ChooseLevel_Gray_1;
	public Image ChooseLevel_Gray_2;
	public Image ChooseLevel_Gray_3;
	public Image ChooseLevel_Gray_4;
	public Image ChooseLevel_Gray_5;
	public Image ChooseLevel_Gray_V;
	public Sprite ChooseLevel_Red;
	public GameObject ChooseLevel_V_unhide;
	
	private float priceForGold_50_float;
	public Text priceForGold_50;
	public Text priceForGold_50_currency;
	
	private float priceForGold_200_float;
	public Text priceForGold_200;
	public Text priceForGold_200_currency;

	private float priceForGold_500_float;
	public Text priceForGold_500;
	public Text priceForGold_500_currency;
	
	private float priceForGold_1000_float;
	public Text priceForGold_1000;
	public Text priceForGold_1000_currency;

	private float priceForGold_2500_float;
	public Text priceForGold_2500;
	public Text priceForGold_2500_currency;
	
	private float priceForGold_5000_float;
	public Text priceForGold_5000;
	public Text priceForGold_5000_currency;
	
	private float priceForAds_float;
	public Text priceForAds;
	public Text priceForAds_currency;
	
	private float priceForUnlockedLevels_float;
	public Text priceForUnlockedLevels;
	public Text priceForUnlockedLevels_currency;
	
	public GameObject fb_icon;
	public GameObject removeAd_icon;
	public GameObject unlockLevels_icon;
	
	/// <summary>
	/// Navigation flags read by WhereIam; each ImIn* method sets one of them and clears the rest.
	/// </summary>
	private bool imInChooseLevel;
	private bool imInShop;
	private bool imInSettings;
	private bool imInShopNoCash;
	private bool imInGPG;
	private bool imInWeapons;
	private bool imInMoreLives;
	private bool imInMoreLivesShop;
	
	/// <summary>
	/// Panel and content effects are dismissed in pairs by the set*Dismiss methods.
	/// </summary>
	public GUIEffects ShopPanel;
	public GameObject ShopPanelObject;
	public GUIEffects ShopContent;
	public GUIEffects WeaponsPanel;
	public GUIEffects WeaponsContent;
	public GUIEffects SettingsPanel;
	public GUIEffects SettingsContent;
	public GUIEffects AchvButton;
	public GUIEffects LeadButton;
	
	public GUIEffects GoldBackgroundTween;
	public GUIEffects menuButtonsTween;
	
	public GUIEffects MoreLivesPanel;
	public GameObject MoreLivesPanelObject;
	public GUIEffects MoreLivesContent;
	public GUIEffects HeartNcounterContent;
	
	public GameObject ButtonsContent;
	
	private float speed = 2f;
	
	/// <summary>
	/// Runs before any Start in the scene, so other scripts can reach the static Instance from
	/// their own Start.
	/// </summary>
	private void Awake()
    {
		Instance = this;
    }
	
	void Start()
	{
		// Legacy scene API; the name and index are read once here and used for the rest of the
		// scene.
		whatLevelIsLoaded = Application.loadedLevelName;
		loadedLevelID = Application.loadedLevel;
		
		// A missing key yields 0, so a fresh install starts with no gold.
		score = PlayerPrefs.GetInt("SaveTotalScore");
		
		// Runs after score is loaded, so the check sees the saved balance. Example: after
		// GiveMeCash36000 and a scene load, 36000 ≥ 35100 and the warning popup opens.
		CheckForHackGold();
		
		// On the first run, "LivesNumber" is created with 3 lives; later runs keep whatever was
		// saved, including -1.
		if (PlayerPrefs.HasKey("LivesNumber"))
		{
		}
		else
		{
			livesNumber = 3;
			PlayerPrefs.SetInt("LivesNumber", livesNumber);
		}
		
		livesNumber = PlayerPrefs.GetInt("LivesNumber");
		livesNumberString = livesNumber.ToString();
		
		// Needs livesNumberString set on the line above, because HeartIndicator compares strings.
		HeartIndicator();
		
		GetTotalScore = SumTotalScore;
		
		displayRedGemPoints = string.Format("{0}", score);
		
		// The mute choice persists as the presence of the "Mute" key; its stored text is never
		// read.
		if (PlayerPrefs.HasKey("Mute"))
		{
			MuteSound();
		}
		else
		{
			UnMuteSound();
		}
		
		// timeScale carries over between scene loads, and pause, death and warm-up can leave it at
		// 0 or 0.4, so every scene starts at normal speed.
		Time.timeScale = 1F;
			
		// Terrain is adjusted only in scenes other than index 0. The three quality keys are kept
		// exclusive by the Settings_* methods, so at most one branch applies.
		if (loadedLevelID != 0) //Main menu
		{
			////////////////////////////////////////////////
			/// 25% FPS bonus if terrain quality is lower
			if (PlayerPrefs.HasKey("Quality_Fastest"))
			{
				Terrain_Fastest();
			}
			else if (PlayerPrefs.HasKey("Quality_Good"))
			{
				Terrain_Good();
			}
			else if (PlayerPrefs.HasKey("Quality_Beautiful"))
			{
				Terrain_Beautiful();
			}
			else if (!PlayerPrefs.HasKey("Quality_Good"))
			{
				PlayerPrefs.SetString("Quality_Good", "qg");
			}
			////////////////////////////////////////////////
		}
	}
	void Update()
	{
		// The lives text is refreshed every frame only outside the "menu" scene.
		if(whatLevelIsLoaded != "menu")
		{
			LivesCounter.text = livesNumberString;
		}
		
		DisplayCounter.text = displayRedGemPoints;
		// The countdown text comes from a static field on countdownTimer25min.
		TimerLivesCounter.text = countdownTimer25min.livesTimer;
		
		// The countdown uses unscaled time because the continue paths leave timeScale at 0.
		// Example: 0.4 s elapsed gives counter 2.6, shown as "3". At 2.1 s, 0.9 ≤ 1 shows
		// "FIGHT!". At 2.5 s, 0.5 ends the warm-up and resumes time. The % 60 never matters, since
		// the countdown ends within about 2.5 s.
		if (WarmUpSystem)
		{
			WarmUpTimer = Time.unscaledTime - startTimeWarmUp;
			float counter = 3 - WarmUpTimer % 60;
			textTimeWarmUp = string.Format("{0:0}", counter);
			WarmUpTimerText.text = textTimeWarmUp;
			
			if (counter <= 1.0f)
			{
				textTimeWarmUp = "FIGHT!";
				WarmUpTimerText.text = textTimeWarmUp;
				
				if (counter <= 0.5f)
				{	
					
					WarmUpSystem = false;
					Time.timeScale = 1f;
					WarmUpTimerTextGameObject.SetActive(false);
					CamF_grayscale.enabled = false;
				}
			}
		}
		
		
		// While idle, the start time follows the current time, so when WarmUpSystem turns on,
		// elapsed time begins near zero.
		if (!WarmUpSystem){startTimeWarmUp = Time.unscaledTime;}

		// On Android, the back button arrives as KeyCode.Escape.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Return_Android();
        }
	}
	//==================================================================================================================================
	//==================================================================================================================================
	public void Return_Android()
	{ 
		// Inside a level, back opens the pause popup; on the menu (index 0), it steps back through
		// the menu screens.
		if(loadedLevelID != 0)
		{
			PopupMenu.SetActive(true);
			PauseGame(); 
		}
		else
		{
			WhereIam();
		}
    }
	//==================================================================================================================================
	//==================================================================================================================================
	
	public void CheckForHackGold()
	{
		// At 35100 gold or more, the warning popup is shown and the menu GUI is hidden. Nothing
		// else is changed here, and WhereIam runs this check again after leaving the shop.
		if (score >= 35100)
		{
			PopupMenu_TooMuchGold.SetActive(true);
			MenuOnScreenGUI.SetActive(false);
			
            // Every analytics call in this class is guarded this way, so the game runs without the
            // analytics object.
            if (GoogleAnalytics.instance)
			{
                GoogleAnalytics.instance.LogScreen("MazeWar - Too Much Gold");
            }
		}
	}
	
	//========================================================================================
	//BLOODY CRAP BEGIN
	//========================================================================================
	public IEnumerator LoadALevel(int index){
        // Indices 0 and 1 always load. Indices 2 to 6 load only if "0HScoreStringLevel" plus
        // (index − 2) exists, so index 4 needs "0HScoreStringLevel2". A locked or unknown index
        // does nothing, and the coroutine ends at once. In every branch the text shows truncated
        // percent and the bar's x-scale shows the 0–1 fraction. Example: progress 0.456 shows
        // "LOADING 45%" with a bar scale of 0.456.
        if(index == 0)
        {
            async = Application.LoadLevelAsync(index);
            LoadingScreen.SetActive(true);
            LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
                LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
            }
		}
		
		if(index == 1)
        {
            async = Application.LoadLevelAsync(index);
			LoadingScreen.SetActive(true);
						
			LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
				LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
            }
		}
		
		if(index == 2 && PlayerPrefs.HasKey("0HScoreStringLevel0"))
        {
            async = Application.LoadLevelAsync(index);
			LoadingScreen.SetActive(true);
			
			LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
				LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
			}
		}
		
		if(index == 3 && PlayerPrefs.HasKey("0HScoreStringLevel1"))
        {
            async = Application.LoadLevelAsync(index);
			LoadingScreen.SetActive(true);
			
			LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
				LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
			}
		}
		
		if(index == 4 && PlayerPrefs.HasKey("0HScoreStringLevel2"))
        {
            async = Application.LoadLevelAsync(index);
			LoadingScreen.SetActive(true);
			
			LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
				LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
			}
		}
		
		if(index == 5 && PlayerPrefs.HasKey("0HScoreStringLevel3"))
        {
            async = Application.LoadLevelAsync(index);
			LoadingScreen.SetActive(true);
			
			LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
				LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
			}
		}
		
		if(index == 6 && PlayerPrefs.HasKey("0HScoreStringLevel4"))
        {
            async = Application.LoadLevelAsync(index);
			LoadingScreen.SetActive(true);
			
			LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
            LoadingScreen_ProgressBar.transform.localScale = new Vector3(loadProgress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
            while (!async.isDone)
            {
                loadProgress = (int) ((async.progress * 100));
                LoadingScreen_Text.text = "LOADING "+loadProgress+"%";
				LoadingScreen_ProgressBar.transform.localScale = new Vector3(async.progress, LoadingScreen_ProgressBar.transform.localScale.y, LoadingScreen_ProgressBar.transform.localScale.z);
                yield return null;
            } 
		}
    }
	//========================================================================================
	//ENDOF BLOODY CRAP
	//========================================================================================
	
	//========================================================================================
	//MUTE SOUND
	//========================================================================================
	public void MuteSound()
	{
		// The mute/unmute buttons exist only on the menu, so they are swapped only there. The
		// saved key and the global volume apply in every scene.
		if (whatLevelIsLoaded == "menu")
		{	
			MuteButton.SetActive(false);
			UnMuteButton.SetActive(true);
		}
		
		PlayerPrefs.SetString("Mute", "Muting");
		//stops sound
		AudioListener.volume = 0f;
	}
	//========================================================================================
	
	//========================================================================================
	//UNMUTE SOUND
	//========================================================================================
	public void UnMuteSound()
	{
		if (whatLevelIsLoaded == "menu")
		{	
			MuteButton.SetActive(true);
			UnMuteButton.SetActive(false);
		}
		
		// Deleting the key, rather than writing a value, is what makes the next Start call
		// UnMuteSound.
		PlayerPrefs.DeleteKey("Mute");
		AudioListener.volume = 1f;
	}
	//========================================================================================
	
	//========================================================================================
	//MAP FUNCTION
	//========================================================================================
	public void MapFunction()
	{
		// Swaps the third-person camera for the 2D map camera, pointer and radar, and hides the
		// on-screen GUI until MapFunctionOff.
		ThirdPCamera.SetActive(false);
		Map2DCamera.SetActive(true);
		Map2DPointer.SetActive(true);
		MapRadar.SetActive(true);
		enableOrtoStartValue = true;
		MapFunctionStop = true;
		OnScreenGUI.SetActive(false);
	}
	//========================================================================================
	
	//========================================================================================
	//MAP FUNCTION OFF
	//========================================================================================
	public void MapFunctionOff()
	{
		ThirdPCamera.SetActive(true);
		Map2DCamera.SetActive(false);
		Map2DPointer.SetActive(false);
		MapRadar.SetActive(false);
		OnScreenGUI.SetActive(true);
		MapFunctionStop = false;
		
		// Restores the touch camera's starting orthographic size, undoing any map zoom.
		if (enableOrtoStartValue == true)
		{
			TouchCameraScript.cam.orthographicSize = TouchCameraScript.ortoStartValue;
		}
	}
	//========================================================================================
	
	public void WeaponMenu()
	{
		
	}
	//========================================================================================
	// IN-APP PURCHASING SHOP
	//========================================================================================
	public void Audio_Menu_Tick()
	{
		// SendMessage finds the target by method name at runtime, so renaming that method breaks
		// this call without a compile error.
		_menuSounds.SendMessage("Audio_Button_Tick");
	}
	
	public void Audio_Menu_Purchase()
	{
		_menuSounds.SendMessage("Audio_Purchased");
	}
	
	public void Shop_Others()
	{
		// The "Shop_Others" and "Shop_Gold" keys are exclusive and record the active tab. In the
		// button sprites, red marks the selected tab and green the others.
		PlayerPrefs.SetString("Shop_Others", "shot");
		PlayerPrefs.DeleteKey("Shop_Gold");
		shop_others_menu.SetActive(true);
		shop_gold_menu.SetActive(false);
		
		Shop_Others_Button();
		Audio_Menu_Tick();
	}
	
	public void Shop_Others_Button()
	{
		button_shop_others.sprite = button_weapon_selection_red;
		button_shop_gold.sprite = button_weapon_selection_green;
	}
	
	public void Shop_Gold()
	{
		PlayerPrefs.SetString("Shop_Gold", "shgo");
		PlayerPrefs.DeleteKey("Shop_Others");
		shop_others_menu.SetActive(false);
		shop_gold_menu.SetActive(true);
		
		Shop_Gold_Button();
		Audio_Menu_Tick();
	}
	
	public void Shop_Gold_Button()
	{
		button_shop_others.sprite = button_weapon_selection_green;
		button_shop_gold.sprite = button_weapon_selection_red;
	}
	//========================================================================================
	// WEAPON SELECTING AND PURCHASING
	//========================================================================================
	public void Weapon_Gun()
	{
		// The selected weapon is stored as exactly one of five Weapon_* keys;
		// Weapon_Button_Buy_Selector reads them later to route the buy button.
		PlayerPrefs.SetString("Weapon_Gun", "wg");
		PlayerPrefs.DeleteKey("Weapon_Rifle");
		PlayerPrefs.DeleteKey("Weapon_Shotgun");
		PlayerPrefs.DeleteKey("Weapon_Minigun");
		PlayerPrefs.DeleteKey("Weapon_Howitzer");
		weapon_gun_menu.SetActive(true);
		weapon_rifle_menu.SetActive(false);
		weapon_shotgun_menu.SetActive(false);
		weapon_minigun_menu.SetActive(false);
		weapon_howitzer_menu.SetActive(false);
		
		Weapon_Gun_Button();
		Audio_Menu_Tick();
	}
	
	/// <summary>
	/// The gun is never checked for purchase, so its button always shows the play sprite and buying
	/// it goes straight to level choice.
	/// </summary>
	public void Weapon_Gun_Button()
	{
		button_weapon_gun.sprite = button_weapon_selection_red;
		button_weapon_rifle.sprite = button_weapon_selection_green;
		button_weapon_shotgun.sprite = button_weapon_selection_green;
		button_weapon_minigun.sprite = button_weapon_selection_green;
		button_weapon_howitzer.sprite = button_weapon_selection_green;
		button_buy_weapon.sprite = button_buy_play;
	}
	
	public void Weapon_Gun_Buy()
	{
		Weapon_Button_Play_Selector();
	}
	
	//============================
	public void Weapon_Rifle()
	{
		PlayerPrefs.SetString("Weapon_Rifle", "wr");
		PlayerPrefs.DeleteKey("Weapon_Gun");
		PlayerPrefs.DeleteKey("Weapon_Shotgun");
		PlayerPrefs.DeleteKey("Weapon_Minigun");
		PlayerPrefs.DeleteKey("Weapon_Howitzer");
		weapon_gun_menu.SetActive(false);
		weapon_rifle_menu.SetActive(true);
		weapon_shotgun_menu.SetActive(false);
		weapon_minigun_menu.SetActive(false);
		weapon_howitzer_menu.SetActive(false);
		
		Weapon_Rifle_Button();
		Audio_Menu_Tick();
	}
	
	public void Weapon_Rifle_Button()
	{
		button_weapon_gun.sprite = button_weapon_selection_green;
		button_weapon_rifle.sprite = button_weapon_selection_red;
		button_weapon_shotgun.sprite = button_weapon_selection_green;
		button_weapon_minigun.sprite = button_weapon_selection_green;
		button_weapon_howitzer.sprite = button_weapon_selection_green;
		
		// The play sprite is shown once "Weapon_Rifle_Purchased" exists; until then the price
		// sprite is shown.
		if (PlayerPrefs.HasKey("Weapon_Rifle_Purchased"))
		{
			button_buy_weapon.sprite = button_buy_play;
		}
		else
		{
			button_buy_weapon.sprite = button_buy_10;
		}
	}
	
	/// <summary>
	/// There are three outcomes. If already owned, it goes to level choice. If gold is enough, it
	/// saves the purchase, sends the achievement, switches to the play sprite and charges the
	/// price; the player presses again to play. Otherwise the weapons popup is swapped for the gold
	/// shop, and wasInWeaponShop is set so closing the shop returns here. Example: score 12 with
	/// cost_rifle 10 leaves 2.
	/// </summary>
	public void Weapon_Rifle_Buy()
	{
		if (!PlayerPrefs.HasKey("Weapon_Rifle_Purchased"))
		{
			if (score >= cost_rifle)
			{
				Audio_Menu_Purchase();
				PlayerPrefs.SetString("Weapon_Rifle_Purchased", "wrp");
				_GPautenticationWeapons.SendMessage("Achievement_Rifle_Unlocked");
				button_buy_weapon.sprite = button_buy_play;
				SubtractScore(cost_rifle);
				
				//google analytics event
                if (GoogleAnalytics.instance) 
				{
					GoogleAnalytics.instance.LogScreen("MazeWar - Shop Buyed Rifle");
				}
			}
			else
			{
				PopupMenu_Weapons.SetActive(false);
				PopupMenu_Shop.SetActive(true);
				ImInShop();
				wasInWeaponShop = true;
			}
		}
		else
		{
			Weapon_Button_Play_Selector();
		}
	}
	//================================
	public void Weapon_Shotgun()
	{
		PlayerPrefs.SetString("Weapon_Shotgun", "ws");
		PlayerPrefs.DeleteKey("Weapon_Gun");
		PlayerPrefs.DeleteKey("Weapon_Rifle");
		PlayerPrefs.DeleteKey("Weapon_Minigun");
		PlayerPrefs.DeleteKey("Weapon_Howitzer");
		weapon_gun_menu.SetActive(false);
		weapon_rifle_menu.SetActive(false);
		weapon_shotgun_menu.SetActive(true);
		weapon_minigun_menu.SetActive(false);
		weapon_howitzer_menu.SetActive(false);
		
		Weapon_Shotgun_Button();
		Audio_Menu_Tick();
	}
	
	public void Weapon_Shotgun_Button()
	{
		button_weapon_gun.sprite = button_weapon_selection_green;
		button_weapon_rifle.sprite = button_weapon_selection_green;
		button_weapon_shotgun.sprite = button_weapon_selection_red;
		button_weapon_minigun.sprite = button_weapon_selection_green;
		button_weapon_howitzer.sprite = button_weapon_selection_green;
		
		if (PlayerPrefs.HasKey("Weapon_Shotgun_Purchased"))
		{
			button_buy_weapon.sprite = button_buy_play;
		}
		else
		{
			button_buy_weapon.sprite = button_buy_150;
		}
	}
	
	/// <summary>
	/// Follows the same three-way logic as Weapon_Rifle_Buy, with cost_shotgun and the shotgun
	/// keys.
	/// </summary>
	public void Weapon_Shotgun_Buy()
	{
		if (!PlayerPrefs.HasKey("Weapon_Shotgun_Purchased"))
		{
			if (score >= cost_shotgun)
			{
				Audio_Menu_Purchase();
				PlayerPrefs.SetString("Weapon_Shotgun_Purchased", "wsp");
				_GPautenticationWeapons.SendMessage("Achievement_Shotgun_Unlocked");
				button_buy_weapon.sprite = button_buy_play;
				SubtractScore(cost_shotgun);
				
				//google analytics event
                if (GoogleAnalytics.instance) 
				{
					GoogleAnalytics.instance.LogScreen("MazeWar - Shop Buyed Shotgun");
				}
			}
			else
			{
				PopupMenu_Weapons.SetActive(false);
				PopupMenu_Shop.SetActive(true);
				ImInShop();
				wasInWeaponShop = true;
			}
		}
		else
		{
			Weapon_Button_Play_Selector();
		}
	}
	//=================================
	public void Weapon_Minigun()
	{
		PlayerPrefs.SetString("Weapon_Minigun", "wm");
		PlayerPrefs.DeleteKey("Weapon_Gun");
		PlayerPrefs.DeleteKey("Weapon_Rifle");
		PlayerPrefs.DeleteKey("Weapon_Shotgun");
		PlayerPrefs.DeleteKey("Weapon_Howitzer");
		weapon_gun_menu.SetActive(false);
		weapon_rifle_menu.SetActive(false);
		weapon_shotgun_menu.SetActive(false);
		weapon_minigun_menu.SetActive(true);
		weapon_howitzer_menu.SetActive(false);
		
		Weapon_Minigun_Button();
		Audio_Menu_Tick();
	}
	
	public void Weapon_Minigun_Button()
	{
		button_weapon_gun.sprite = button_weapon_selection_green;
		button_weapon_rifle.sprite = button_weapon_selection_green;
		button_weapon_shotgun.sprite = button_weapon_selection_green;
		button_weapon_minigun.sprite = button_weapon_selection_red;
		button_weapon_howitzer.sprite = button_weapon_selection_green;
		
		if (PlayerPrefs.HasKey("Weapon_Minigun_Purchased"))
		{
			button_buy_weapon.sprite = button_buy_play;
		}
		else
		{
			button_buy_weapon.sprite = button_buy_250;
		}
	}
	
	/// <summary>
	/// Follows the same three-way logic as Weapon_Rifle_Buy, with cost_minigun and the minigun
	/// keys.
	/// </summary>
	public void Weapon_Minigun_Buy()
	{
		if (!PlayerPrefs.HasKey("Weapon_Minigun_Purchased"))
		{
			if (score >= cost_minigun)
			{
				Audio_Menu_Purchase();
				PlayerPrefs.SetString("Weapon_Minigun_Purchased", "wmp");
				_GPautenticationWeapons.SendMessage("Achievement_Minigun_Unlocked");
				button_buy_weapon.sprite = button_buy_play;
				SubtractScore(cost_minigun);
				
				//google analytics event
                if (GoogleAnalytics.instance) 
				{
					GoogleAnalytics.instance.LogScreen("MazeWar - Shop Buyed Minigun");
				}
			}
			else
			{
				PopupMenu_Weapons.SetActive(false);
				PopupMenu_Shop.SetActive(true);
				ImInShop();
				wasInWeaponShop = true;
			}
		}
		else
		{
			Weapon_Button_Play_Selector();
		}
	}
	//=================================
	public void Weapon_Howitzer()
	{
		PlayerPrefs.SetString("Weapon_Howitzer", "wh");
		PlayerPrefs.DeleteKey("Weapon_Gun");
		PlayerPrefs.DeleteKey("Weapon_Rifle");
		PlayerPrefs.DeleteKey("Weapon_Shotgun");
		PlayerPrefs.DeleteKey("Weapon_Minigun");
		weapon_gun_menu.SetActive(false);
		weapon_rifle_menu.SetActive(false);
		weapon_shotgun_menu.SetActive(false);
		weapon_minigun_menu.SetActive(false);
		weapon_howitzer_menu.SetActive(true);
		
		Weapon_Howitzer_Button();
		Audio_Menu_Tick();
	}
	
	public void Weapon_Howitzer_Button()
	{
		button_weapon_gun.sprite = button_weapon_selection_green;
		button_weapon_rifle.sprite = button_weapon_selection_green;
		button_weapon_shotgun.sprite = button_weapon_selection_green;
		button_weapon_minigun.sprite = button_weapon_selection_green;
		button_weapon_howitzer.sprite = button_weapon_selection_red;
		
		if (PlayerPrefs.HasKey("Weapon_Howitzer_Purchased"))
		{
			button_buy_weapon.sprite = button_buy_play;
		}
		else
		{
			button_buy_weapon.sprite = button_buy_350;
		}
	}
	
	/// <summary>
	/// Follows the same three-way logic as Weapon_Rifle_Buy; the price comes from cost_rpg7.
	/// </summary>
	public void Weapon_Howitzer_Buy()
	{
		if (!PlayerPrefs.HasKey("Weapon_Howitzer_Purchased"))
		{
			if (score >= cost_rpg7)
			{
				Audio_Menu_Purchase();
				PlayerPrefs.SetString("Weapon_Howitzer_Purchased", "whp");
				_GPautenticationWeapons.SendMessage("Achievement_Howitzer_Unlocked");
				button_buy_weapon.sprite = button_buy_play;
				SubtractScore(cost_rpg7);
				
				//google analytics event
                if (GoogleAnalytics.instance) 
				{
					GoogleAnalytics.instance.LogScreen("MazeWar - Shop Buyed RPG-7");
				}
			}
			else
			{
				PopupMenu_Weapons.SetActive(false);
				PopupMenu_Shop.SetActive(true);
				ImInShop();
				wasInWeaponShop = true;
			}
		}
		else
		{
			Weapon_Button_Play_Selector();
		}
	}
	
	/// <summary>
	/// Keys are checked in a fixed order and only the first match runs. If no Weapon_* key exists
	/// yet, only the tick sound plays.
	/// </summary>
	public void Weapon_Button_Buy_Selector()
	{
		Audio_Menu_Tick();
		if(PlayerPrefs.HasKey("Weapon_Gun"))
		{
			Weapon_Gun_Buy();
			return;
		}
		else if(PlayerPrefs.HasKey("Weapon_Rifle"))
		{
			Weapon_Rifle_Buy();
			return;
		}
		else if(PlayerPrefs.HasKey("Weapon_Shotgun"))
		{
			Weapon_Shotgun_Buy();
			return;
		}
		else if(PlayerPrefs.HasKey("Weapon_Minigun"))
		{
			Weapon_Minigun_Buy();
			return;
		}
		else if(PlayerPrefs.HasKey("Weapon_Howitzer"))
		{
			Weapon_Howitzer_Buy();
			return;
		}
	}
	
	/// <summary>
	/// Weapons are dismissed before level choice opens, and the navigation flags then point the
	/// back key at level choice.
	/// </summary>
	public void Weapon_Button_Play_Selector()
	{
		setWeaponsDismiss ();
		PopupMenu_LevelChoose.SetActive(true);
		PopupMenu_Return_Button.SetActive(true);
		ImInChooseLevel();
	}
	
	/// <summary>
	/// The checks are separate ifs, not else-if, so every origin flag that is set gets handled. The
	/// more-lives flag is not cleared here; ImInMoreLives clears it.
	/// </summary>
	public void Weapon_Close_Shop()
	{
		if (wasInWeaponShop)
		{
			Gold_Indicator.SetActive(true);
			// The weapons popup reappears 0.2 s after the shop dismissal begins.
			WaitBeforeWeapons();
			setShopDismiss ();
			wasInWeaponShop = false;

			Audio_Menu_Tick ();
			ImInWeapons();
		}
		
		if (wasInMainShop)
		{
			setShopDismiss ();
			wasInMainShop = false;

			Audio_Menu_Tick ();
			ImInMainMenu();
		}
		
		if (imInMoreLivesShop)
		{
			setShopDismiss ();

			Audio_Menu_Tick ();
			ImInMoreLives();
		}
	}
	
	private void WaitBeforeWeapons()
	{
		StartCoroutine (WaitBeforeWeaponsTween ());
	}
	
	private IEnumerator WaitBeforeWeaponsTween()
	{
		// WaitForSeconds counts scaled time, so this waits only while timeScale is above 0, which
		// Start guarantees on the menu.
		yield return new WaitForSeconds (0.2f);
		PopupMenu_Weapons.SetActive(true);
	}
	
	public void wasInShop()
	{
		// Marks the gold shop as opened from the main menu, so Weapon_Close_Shop returns there.
		wasInMainShop = true;
	}
	
	public void setShopDismiss()
	{
		ShopPanel.DismissObjects ();
		ShopContent.DismissObjects ();
	}
	
	public void setWeaponsDismiss()
	{
		WeaponsPanel.DismissObjects ();
		WeaponsContent.DismissObjects ();
	}
	
	public void setGPGDismiss()
	{
		AchvButton.DismissObjects ();
		LeadButton.DismissObjects ();
	}
	
	public void setSettingsDismiss()
	{
		SettingsPanel.DismissObjects ();
		SettingsContent.DismissObjects ();
	}
	
	public void setMoreLivesDismiss()
	{
		MoreLivesPanel.DismissObjects ();
		MoreLivesContent.DismissObjects ();
	}
	//========================================================================================
	//OPEN PAUSE MENU
	//========================================================================================
	public void MenuReturnButton()
	{
		MenuOnScreenGUI.SetActive(true);
	}
	//========================================================================================
	//UPDATE SCORE
	//========================================================================================
	public static void ScoreChanged()
	{
		displayRedGemPoints = string.Format("{0}", score);
		PlayerPrefs.SetInt("SaveTotalScore", score);
	}
	
	public static void UpdateScore()
	{
		// Adds 1 gold.
		score = score + 1;
		ScoreChanged();
	}
	
	public static void UpdateScoreHiddenGold()
	{
		// Adds 10 gold; it is also the reward used after the external-page button.
		score = score + 10;
		ScoreChanged();
	}
	
	public static void UpdateScoreEndGame()
	{
		score = score + 1000;
		ScoreChanged();
	}
	
	/// <summary>
	/// Each pack method adds more than its name states: 50 adds 100, 200 adds 350, 500 adds 750,
	/// 1000 adds 1500, 2500 adds 3500 and 5000 adds 7000.
	/// </summary>
	public static void UpdateScore50Gold()
	{
		score = score + 100;
		ScoreChanged();
	}
	
	public static void UpdateScore200Gold()
	{
		score = score + 350;
		ScoreChanged();
	}
	
	public static void UpdateScore500Gold()
	{
		score = score + 750;
		ScoreChanged();
	}
	
	public static void UpdateScore1000Gold()
	{
		score = score + 1500;
		ScoreChanged();
	}

	public static void UpdateScore2500Gold()
	{
		score = score + 3500;
		ScoreChanged();
	}
	
	public static void UpdateScore5000Gold()
	{
		score = score + 7000;
		ScoreChanged();
	}
	
	/// <summary>
	/// Instance wrappers around the static pack methods, because inspector-wired UnityEvents call
	/// methods on an object.
	/// </summary>
	public void UpdateScore_50_static()
	{
		UpdateScore50Gold();
	}
	
	public void UpdateScore_200_static()
	{
		UpdateScore200Gold();
	}
	
	public void UpdateScore_500_static()
	{
		UpdateScore500Gold();
	}
	
	public void UpdateScore_1000_static()
	{
		UpdateScore1000Gold();
	}
	
	public void UpdateScore_2500_static()
	{
		UpdateScore2500Gold();
	}
	
	public void UpdateScore_5000_static()
	{
		UpdateScore5000Gold();
	}
	
	/// <summary>
	/// Adds 5 gold and logs it; the 10-gold version below works the same way.
	/// </summary>
	public void UpdateScoreDailyReward_5_static()
	{
		UpdateScoreDailyReward_5();
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Reward 5 Gold");
		}
	}
	
	public void UpdateScoreDailyReward_10_static()
	{
		UpdateScoreDailyReward_10();
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Reward 10 Gold");
		}
	}
	
	public static void UpdateScoreDailyReward_5()
	{
		score = score + 5;
		ScoreChanged();
	}

	public static void UpdateScoreDailyReward_10()	
	{
		score = score + 10;
		ScoreChanged();
	}
	
	/// <summary>
	/// Does not clamp at zero; every caller here checks the balance before calling it.
	/// </summary>
	public static void SubtractScore(int subtractValue)
	{
		score = score - subtractValue;
		ScoreChanged();
	}
	//========================================================================================
	//LOAD SELECTED LEVEL
	//========================================================================================
	public void Loadtestlevel(int levelID)
	{
		// A count below 0 means out of lives, though 0 lives can still play. The out-of-lives path
		// opens the more-lives popup and either starts the 25-minute timer or resumes it if its
		// key already exists.
		if (PlayerPrefs.GetInt("LivesNumber") < 0)
		{
			PopupMenu_MoreLives.SetActive(true);
			Gold_Indicator.SetActive(true);
			ImInMoreLives();
			if (!PlayerPrefs.HasKey ("25minTimer"))
			{
				_countdownTimer25min.StartCounter();
			}
			else
			{
				_countdownTimer25min.ReadCounter();
			}
		}
		else
		{
			StartCoroutine(LoadALevel(levelID));
		}
	}
	//========================================================================================
	//DELETE ALL PREFERENCES
	//========================================================================================
	public void DeleteAll()
	{
		// Removes every saved key, including gold, lives, purchases and unlocks. The next Start
		// then recreates 3 lives, and score reads 0.
		PlayerPrefs.DeleteAll();
	}
	//========================================================================================
	public void Tutorial_DeletePrefs()
	{
		// Clears only the tutorial completion key.
		PlayerPrefs.DeleteKey("Tutorial_Done");
	}
	//========================================================================================
	//========================================================================================
	//SETTINGS
	//========================================================================================
	//QUALITY
	public void Settings_Fastest()
	{
		// The three quality keys are kept mutually exclusive. The quality index 0, 3 or 5 refers
		// to the project's quality list, and true applies expensive changes right away. Terrain
		// values are not changed here; a Terrain_* method does that in a level.
		PlayerPrefs.SetString("Quality_Fastest", "qf");
		PlayerPrefs.DeleteKey ("Quality_Good");
		PlayerPrefs.DeleteKey ("Quality_Beautiful");
		QualitySettings.SetQualityLevel(0, true);
		button_settings_fastest.sprite = button_weapon_selection_red;
		button_settings_good.sprite = button_weapon_selection_green;
		button_settings_beautiful.sprite = button_weapon_selection_green;
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Settings Fastest");
		}
	}
	
	public void Terrain_Fastest()
	{
		// Foliage is switched on terrainObj, while distances are set on Terrain.activeTerrain;
		// with more than one terrain, these can be different objects.
		terrainObj.drawTreesAndFoliage = false; //OFF
		Terrain.activeTerrain.basemapDistance = 25f;
	}
	
	public void Settings_Good()
	{
		PlayerPrefs.SetString("Quality_Good", "qg");
		PlayerPrefs.DeleteKey ("Quality_Fastest");
		PlayerPrefs.DeleteKey ("Quality_Beautiful");
		QualitySettings.SetQualityLevel(3, true);
		button_settings_fastest.sprite = button_weapon_selection_green;
		button_settings_good.sprite = button_weapon_selection_red;
		button_settings_beautiful.sprite = button_weapon_selection_green;
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Settings Good");
		}
	}
	
	public void Terrain_Good()
	{
		// Good: trees to 40, detail to 16, billboards from 20 and the basemap from 40.
		terrainObj.drawTreesAndFoliage = true;
				
		Terrain.activeTerrain.treeDistance = 40;
		Terrain.activeTerrain.detailObjectDistance = 16;
		Terrain.activeTerrain.treeBillboardDistance = 20;
		Terrain.activeTerrain.basemapDistance = 40;
	}
	
	public void Settings_Beautiful()
	{
		PlayerPrefs.SetString("Quality_Beautiful", "qb");
		PlayerPrefs.DeleteKey ("Quality_Fastest");
		PlayerPrefs.DeleteKey ("Quality_Good");
		QualitySettings.SetQualityLevel(5, true);
		button_settings_fastest.sprite = button_weapon_selection_green;
		button_settings_good.sprite = button_weapon_selection_green;
		button_settings_beautiful.sprite = button_weapon_selection_red;
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Settings Beautiful");
		}
	}
	
	public void Terrain_Beautiful()
	{
		// Beautiful: trees to 2000, detail to 250, billboards from 200 and the basemap from 100.
		terrainObj.drawTreesAndFoliage = true;
		
		Terrain.activeTerrain.treeDistance = 2000;
		Terrain.activeTerrain.detailObjectDistance = 250;
		Terrain.activeTerrain.treeBillboardDistance = 200;
		Terrain.activeTerrain.basemapDistance = 100;
	}
	
	/// <summary>
	/// With no key saved, Good is highlighted, matching the default that Start writes.
	/// </summary>
	public void Settings_Button_Selector()
	{
		if (PlayerPrefs.HasKey("Quality_Fastest"))
		{
			button_settings_fastest.sprite = button_weapon_selection_red;
			button_settings_good.sprite = button_weapon_selection_green;
			button_settings_beautiful.sprite = button_weapon_selection_green;
		}
		else if (PlayerPrefs.HasKey("Quality_Good"))
		{
			button_settings_fastest.sprite = button_weapon_selection_green;
			button_settings_good.sprite = button_weapon_selection_red;
			button_settings_beautiful.sprite = button_weapon_selection_green;
		}
		else if (PlayerPrefs.HasKey("Quality_Beautiful"))
		{
			button_settings_fastest.sprite = button_weapon_selection_green;
			button_settings_good.sprite = button_weapon_selection_green;
			button_settings_beautiful.sprite = button_weapon_selection_red;
		}
		else
		{
			button_settings_fastest.sprite = button_weapon_selection_green;
			button_settings_good.sprite = button_weapon_selection_red;
			button_settings_beautiful.sprite = button_weapon_selection_green;
		}
	}
	
	public void Check_Terrain_Settings_Again()
	{
		// These are separate ifs, but because the keys are exclusive, at most one Terrain_* method
		// runs.
		if (PlayerPrefs.HasKey("Quality_Fastest"))
		{
			Terrain_Fastest();
		}
		if (PlayerPrefs.HasKey("Quality_Good"))
		{
			Terrain_Good();
		}
		if (PlayerPrefs.HasKey("Quality_Beautiful"))
		{
			Terrain_Beautiful();
		}
	}
	
	public void Change_BasemapQuality_BossCutscene()
	{
		// Holds only until a later Terrain_* call sets basemapDistance again.
		Terrain.activeTerrain.basemapDistance = 150f;
	}
	
	//========================================================================================
	//========================================================================================
	
	//========================================================================================
	//PAUSE GAME
	//========================================================================================
	public void PauseGame()
	{
		// The fade-in steps by unscaled time, so it also shows while timeScale is 0.
		// PauseAfterFadeIn sets timeScale to 0 only once alpha reaches 1. At speed 4 that takes
		// about 0.25 s.
		StartCoroutine(AlphaChange(4f));
		// Both coroutines poll the same fadeCanvasGroup, so they finish in step with each other.
		StartCoroutine(PauseAfterFadeIn());
		_CRCGUI.MoveStop();
	}
	//========================================================================================
	
	//========================================================================================
	//QUIT GAME
	//========================================================================================
	public void QuitGame()
	{
		// Application.Quit has no effect in the editor; the print only logs the call.
		Application.Quit();
		print("EXIT");
    }
	
	public void ExitPauseGame()
	{
		// Time must resume first, because AlphaChangeFadeOut steps with Time.deltaTime, which is 0
		// while timeScale is 0. Without this, alpha would never fall and the popup would stay
		// open.
		Time.timeScale = 1F;
		StartCoroutine(AlphaChangeFadeOut(4f));
		StartCoroutine(ClosePausePopupAfterFade());
	}
	
	public void GoToMainMenu()
	{
        // Index 0 is one of LoadALevel's unlocked branches, so the menu always loads.
        StartCoroutine(LoadALevel(0));
    }
	//========================================================================================
	
	//========================================================================================
	//LOAD SAME LEVEL AGAIN
	//========================================================================================
	public void LoadTheSameLevel()
	{
		// A synchronous reload by name, with no loading screen.
		Application.LoadLevel(whatLevelIsLoaded);
	}
	//========================================================================================
	
	//========================================================================================
	//WAIT LOAD
	//========================================================================================
	public IEnumerator PauseAfterFadeIn()
	{
		// The frame after alpha reaches 1, the game freezes. The if that follows always holds once
		// the loop ends.
		while (fadeCanvasGroup.alpha < 1)
		    {
		        yield return null;
		    }
		if (fadeCanvasGroup.alpha >= 1)
		{
			Time.timeScale = 0F;
		}
	}
	
	public IEnumerator ClosePausePopupAfterFade()
	{
		// The pause popup is switched off only after the fade-out reaches 0.
		while (fadeCanvasGroup.alpha > 0)
		    {
		        yield return null;
		    }
		if (fadeCanvasGroup.alpha <= 0)
		{
			PopupMenu.SetActive(false);
		}
	}
	
	//========================================================================================
	//2D ALPHA FADING
	//========================================================================================
	public IEnumerator AlphaChange(float speed)
	{
		// At 60 fps and speed 4, alpha gains about 0.067 per frame and reaches 1 in about 15
		// frames.
		while (fadeCanvasGroup.alpha < 1)
		{
		    fadeCanvasGroup.alpha += speed * Time.unscaledDeltaTime;
		    yield return null;
		}
	}
	
	public IEnumerator AlphaChangeFadeOut(float speed)
	{
		while (fadeCanvasGroup.alpha > 0)
		{
		    // Uses scaled time, so this fade only moves while timeScale is above 0.
		    fadeCanvasGroup.alpha -= speed * Time.deltaTime;
		    yield return null;
		}
	}
	//========================================================================================
	//HEART INDICATOR
	//========================================================================================
	public void HeartIndicator()
	{
		// The check compares strings, so only -1 to 3 change the sprite. A count like 7, reached
		// when 4 lives are added to 3, leaves the current heart in place.
		if(whatLevelIsLoaded != "menu")
		{
		
		if (livesNumberString == "3")
		{
			heart.sprite = heart3;
		}
		
		if (livesNumberString == "2")
		{
			heart.sprite = heart2;
		}
		
		if (livesNumberString == "1")
		{
			heart.sprite = heart1;
		}
		
		if (livesNumberString == "0")
		{
			heart.sprite = heart0;
		}
		
		if (livesNumberString == "-1")
		{
			heart.sprite = heart_death;
		}
		}
	}
	//========================================================================================
	//HEALTHBAR FUNCTION
	//========================================================================================
	public void Healthbar(int hitMazeNumber)
	{
		if(whatLevelIsLoaded != "menu")
		{
		
		// Hits 0 to 5 each map to a sprite, 6 or more shows the last one, and negative values
		// change nothing.
		if (hitMazeNumber == 0)
		{
			healthbar.sprite = healthbar_0hit;
		}
		else if (hitMazeNumber == 1)
		{
			healthbar.sprite = healthbar_1hit;
		}
		else if (hitMazeNumber == 2)
		{
			healthbar.sprite = healthbar_2hit;
		}
		else if (hitMazeNumber == 3)
		{
			healthbar.sprite = healthbar_3hit;
		}
		else if (hitMazeNumber == 4)
		{
			healthbar.sprite = healthbar_4hit;
		}
		else if (hitMazeNumber == 5)
		{
			healthbar.sprite = healthbar_5hit;
		}
		else if (hitMazeNumber >= 6)
		{
			// Each call with 6 or more starts another MazeDead, and each run takes one more life.
			healthbar.sprite = healthbar_6hit;
			StartCoroutine(MazeDead());
		}
	}
	}
	
	public void testMazeDead()
	{
		StartCoroutine(MazeDead());
	}
	//========================================================================================
	//MAZE DEAD
	//========================================================================================
	public IEnumerator MazeDead()
	{
		// Slow motion during the death animation; the 0.75 s wait below is scaled, so at 0.4 it
		// lasts about 1.9 real seconds.
		Time.timeScale = 0.4f;
		
		// Counts down from the saved value rather than livesNumber. Example: saved 0 becomes -1,
		// which skips the death popup below and takes the more-lives path instead.
		int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
		livesNumber = livesNumberSaved - 1;
		PlayerPrefs.SetInt("LivesNumber", livesNumber);
		livesNumberString = PlayerPrefs.GetInt("LivesNumber").ToString();
		
		HeartIndicator();
		
		mazeAnimations.SendMessage("Maze_Hit_Ground");

		CamF_grayscale.enabled = true;

		// Takes a gold snapshot for other readers of SumTotalScore.
		SumTotalScore = PlayerPrefs.GetInt("SaveTotalScore");
		
		yield return new WaitForSeconds(0.75f);
		
		if (PlayerPrefs.GetInt("LivesNumber") >= 0)
		{
			HeartNcounter.SetActive(true);
			PopupMenu_MazeDead.SetActive(true);
		}
		
		// Does something only when lives went below 0: it shows the more-lives popup and starts or
		// resumes the timer.
		GetMoreLives(); //LIVES<0
		
		// Freezes the game under whichever popup is open; any continue path starts the warm-up,
		// and the warm-up then restores time.
		Time.timeScale = 0f;
		isMazeDead = true;
		}
	//========================================================================================
	//========================================================================================
	
	//========================================================================================
	//KeepPauseGoogleIAPfix
	//========================================================================================
	public void AddLiveAfterWait()
	{
		// Adds 4 lives. Example: -1 becomes 3, which matches the full-heart sprite.
		int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
			livesNumber = livesNumberSaved + 4;
			PlayerPrefs.SetInt("LivesNumber", livesNumber);
			livesNumberString = livesNumber.ToString();
		
        HeartIndicator();
		PopupMenu_MoreLives.SetActive(false);
		// Inside a level, it closes the death popups, resets the healthbar, resumes the animation
		// and starts the warm-up; on the menu, it only closes the more-lives panel if that screen
		// is active.
		if(whatLevelIsLoaded != "menu")
		{
			PopupMenu_MazeDead.SetActive(false);
            HeartNcounter.SetActive(false);
            Healthbar(0);
            mazeAnimations.SendMessage("Maze_Continue_After_Death");
            WarmUpBeforeContinue();
		}
		else if (imInMoreLives)
		{
			setMoreLivesDismiss();
		}
	}
	
	
	
	public void ContinueOrShopButton()
	{
		// Spends 20 gold for one extra life. Example: after a death leaves 1 life, this makes it 2
		// and starts the warm-up. Without 20 gold, the gold shop opens instead.
		if (score >= 20)
		{
			PopupMenu_MazeDead.SetActive(false);
            HeartNcounter.SetActive(false);
            SubtractScore(20);
            Healthbar(0);
            mazeAnimations.SendMessage("Maze_Continue_After_Death");
            int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
			livesNumber = livesNumberSaved + 1;
			PlayerPrefs.SetInt("LivesNumber", livesNumber);
			livesNumberString = PlayerPrefs.GetInt("LivesNumber").ToString();
            HeartIndicator();
            WarmUpBeforeContinue();
			isMazeDead = false;
			
			//google analytics event
			if (GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("MazeWar - Shop Continue Life");
			}
		}
		else
		{
			PopupMenu_Shop.SetActive(true);
		}
	}
	
	public void RenewLife()
	{
		// Spends 60 gold for 4 lives, in a level or on the menu, and clears the 25-minute timer by
		// stopping it and deleting its key. Without enough gold, the shop opens; on the menu, the
		// shop is also marked as opened from more lives.
		if(whatLevelIsLoaded != "menu")
		{
			if (score >= 60)
			{
				SubtractScore(60);
				Healthbar(0);
				
				mazeAnimations.SendMessage("Maze_Continue_After_Death");
				int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
				livesNumber = livesNumberSaved + 4;
				PlayerPrefs.SetInt("LivesNumber", livesNumber);
				_countdownTimer25min.startC = false;
				PlayerPrefs.DeleteKey ("25minTimer");
				livesNumberString = livesNumber.ToString();
				HeartIndicator();
				PopupMenu_MoreLives.SetActive(false);
				PopupMenu_Retry.SetActive(false);
	            HeartNcounter.SetActive(false);
	            WarmUpBeforeContinue();
				isMazeDead = false;
				
				//google analytics event
				if (GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("MazeWar - Shop Renew Life");
				}
			}
			else
			{
				PopupMenu_Shop.SetActive(true);
			}
		}
		else
		{
			
			if (score >= 60)
			{
				Audio_Menu_Purchase();
				SubtractScore(60);
				int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
				livesNumber = livesNumberSaved + 4;
				PlayerPrefs.SetInt("LivesNumber", livesNumber);
				_countdownTimer25min.startC = false;
				PlayerPrefs.DeleteKey ("25minTimer");
				HeartIndicator();
				livesNumberString = livesNumber.ToString();
				setMoreLivesDismiss();
				
				//google analytics event
				if (GoogleAnalytics.instance)
				{
					GoogleAnalytics.instance.LogScreen("MazeWar - Shop Renew Life");
				}
			}
			else
			{
				ImInMoreLivesShop();
				PopupMenu_Shop.SetActive(true);
			}
		}
	}
	//========================================================================================
	//========================================================================================
	
	//========================================================================================
	//AD VIDEO REWARD
	//========================================================================================
	
	
	public void WatchedVideoAd()
	{
		// Inside a level, time is frozen first so the warm-up countdown runs with the game paused;
		// on the menu, only the lives and timer change.
		if(whatLevelIsLoaded != "menu")
		{
        Time.timeScale = 0F;
        int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
		livesNumber = livesNumberSaved + 1;
		PlayerPrefs.SetInt("LivesNumber", livesNumber);
		livesNumberString = livesNumber.ToString();


		HeartIndicator();
		_countdownTimer25min.startC = false;
		PlayerPrefs.DeleteKey ("25minTimer");
		    Healthbar(0);
		mazeAnimations.SendMessage("Maze_Continue_After_Death");
		// A result of 0 means the player came from -1 and was on the more-lives popup; otherwise
		// the death popup was showing.
		if(PlayerPrefs.GetInt("LivesNumber") == 0)
		{
			PopupMenu_MoreLives.SetActive(false);
		}
		else
		{
			PopupMenu_MazeDead.SetActive(false);
		}
            HeartNcounter.SetActive(false);
            WarmUpBeforeContinue();
			Destroy(WatchVidAd.gameObject);
			isMazeDead = false;
            
			//google analytics event
			if (GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("MazeWar - Watched VideoAd");
			}
		}
		else
		{
		
		
		int livesNumberSaved = PlayerPrefs.GetInt("LivesNumber");
		livesNumber = livesNumberSaved + 1;
		PlayerPrefs.SetInt("LivesNumber", livesNumber);
		livesNumberString = livesNumber.ToString();


		HeartIndicator();
		_countdownTimer25min.startC = false;
		PlayerPrefs.DeleteKey ("25minTimer");
		setMoreLivesDismiss();
		
		Destroy(WatchVidAd.gameObject);
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Watched VideoAd");
		}
		}
	}
	
	public void KeepPauseGoogleIAPfix()
	{
		// Freezes time again only while dead inside a level; anything else is left alone.
		if (whatLevelIsLoaded != "menu" && isMazeDead == true)
		{
			Time.timeScale = 0F;
		}
	}
	
	/// <summary>
	/// Closes the daily-reward popup and grants the 10-gold reward.
	/// </summary>
	public void WatchedVideAd_Reward()
	{
		PopupMenu_DailyReward.SetActive(false);
		UpdateScoreDailyReward_10_static();
		Audio_Menu_Purchase();
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Watched VideoAd Reward");
		}
	}
	//========================================================================================
	
	//========================================================================================
	//Start WHILE MazeDead
	//========================================================================================
	public void WarmUpBeforeContinue()
	{
		// Update does the rest: it counts down, then restores timeScale to 1 and hides the text.
		WarmUpSystem = true;
		WarmUpTimerTextGameObject.SetActive(true);
	}
	
	public void LevelFailedRetry()
	{
		HeartNcounter.SetActive(false);
		PopupMenu_Shop.SetActive(false);
		PopupMenu_Retry.SetActive(true);

	}
	
	/// <summary>
	/// Same as LevelFailedRetry, but it also closes the death popup and hides the retry button.
	/// </summary>
	public void LevelFailedNoLives()
	{
		PopupMenu_MazeDead.SetActive(false);
		HeartNcounter.SetActive(false);
		PopupMenu_Shop.SetActive(false);
		PopupMenu_Retry.SetActive(true);
		PopupMenu_Retry_Button.SetActive(false);

	}
	
	/// <summary>
	/// Reloads the current scene by name, with no loading screen.
	/// </summary>
	public void LevelFailedLoadAgainRetry()
	{
		Application.LoadLevel(whatLevelIsLoaded);
	}
	
	public void GetMoreLives()
	{
		// Runs only when out of lives (below 0). The "25minTimer" key decides whether the timer
		// starts fresh or continues from a saved value.
		if (PlayerPrefs.GetInt("LivesNumber") < 0)
		{
			PopupMenu_MoreLives.SetActive(true);
			HeartNcounter.SetActive(true);
			
			if (!PlayerPrefs.HasKey ("25minTimer"))
			{
				_countdownTimer25min.StartCounter();
			}
			else
			{
				_countdownTimer25min.ReadCounter();
			}
		}
	}
	
	public void ExitFromShopDead()
	{
		PopupMenu_Shop.SetActive(false);
	}
	
	public IEnumerator MazeDead_OpenPopup()
	{
		// These MazeDead_* fades use Time.deltaTime, so they advance only while timeScale is above
		// 0.
		while (fadeCanvasGroup_MazeDead.alpha < 1)
		    {
		        yield return null;
		    }
		if (fadeCanvasGroup_MazeDead.alpha >= 1)
		{
			Time.timeScale = 0F;
			PopupMenu_MazeDead.SetActive(true);
		}
	}
	
	public IEnumerator MazeDead_ClosePopup()
	{
		while (fadeCanvasGroup_MazeDead.alpha > 0)
		    {
		        yield return null;
		    }
		if (fadeCanvasGroup_MazeDead.alpha <= 0)
		{
			PopupMenu_MazeDead.SetActive(false);
		}
	}
	//2D ALPHA FADING
	public IEnumerator MazeDead_AlphaFadeIn(float speed)
	{
		while (fadeCanvasGroup_MazeDead.alpha < 1)
		{
		    fadeCanvasGroup_MazeDead.alpha += speed * Time.deltaTime;
		    yield return null;
		}
	}
	
	public IEnumerator MazeDead_AlphaFadeOut(float speed)
	{
		while (fadeCanvasGroup_MazeDead.alpha > 0)
		{
		    fadeCanvasGroup_MazeDead.alpha -= speed * Time.deltaTime;
		    yield return null;
		}
	}
	//========================================================================================
	//========================================================================================
	
	
	
	//========================================================================================
	//OTHER FUNCTIONS
	//========================================================================================
	//PAUSE
	public void TimeScale0()
	{
		Time.timeScale = 0f;
	}
	
	public void TimeScale1()
	{
		Time.timeScale = 1f;
	}
	
	//TESTING CASH GIVE
	public void GiveMeCash()
	{
		// Writes PlayerPrefs directly, leaving score unchanged. The new value appears only after
		// the next Start reads it, and any ScoreChanged before then overwrites it.
		PlayerPrefs.SetInt("SaveTotalScore", 4000);
	}
	
	public void GiveMeCash36000()
	{
		PlayerPrefs.SetInt("SaveTotalScore", 36000);
	}
	
	public void DeleteCash()
	{
		PlayerPrefs.DeleteKey("SaveTotalScore");
	}
	
	//terrain distance
	
	public void SetLodBias500()
	{
		// Raises or lowers the global LOD bias; 500 keeps high-detail models much farther out than
		// 0.5.
		QualitySettings.lodBias = 500f;
	}
	
	public void SetLodBias0()
	{
		QualitySettings.lodBias = 0.5f;
	}
	
	public void UnlockLevels()
	{
		// Only the presence of these keys is checked later, by LoadALevel for indices 2–6 and by
		// SetUnlockedLevels.
		PlayerPrefs.SetString("0HScoreStringLevel0", string.Empty);
		PlayerPrefs.SetString("0HScoreStringLevel1", string.Empty);
		PlayerPrefs.SetString("0HScoreStringLevel2", string.Empty);
		PlayerPrefs.SetString("0HScoreStringLevel3", string.Empty);
		PlayerPrefs.SetString("0HScoreStringLevel4", string.Empty);
		PlayerPrefs.SetString("0HScoreStringLevel5", string.Empty);
	}
	
	public void MazePosVault_LVL5()
	{
		// The two position keys are exclusive; setting one deletes the other.
		PlayerPrefs.SetString("MazePos_Vault_LVL5", "mpv");
		PlayerPrefs.DeleteKey("MazePos_Begin_LVL5");
	}
	
	public void MazePosBeginning_LVL5()
	{
		PlayerPrefs.SetString("MazePos_Begin_LVL5", "mpv");
		PlayerPrefs.DeleteKey("MazePos_Vault_LVL5");
	}
	
	public void SetUnlockedLevels()
	{
		// Key LevelN lights the button for level N+1, and the Level5 key also reveals the V entry.
		// The tutorial button is never changed here.
		if(PlayerPrefs.HasKey("0HScoreStringLevel0")){ChooseLevel_Gray_1.sprite = ChooseLevel_Red;}
		if(PlayerPrefs.HasKey("0HScoreStringLevel1")){ChooseLevel_Gray_2.sprite = ChooseLevel_Red;}
		if(PlayerPrefs.HasKey("0HScoreStringLevel2")){ChooseLevel_Gray_3.sprite = ChooseLevel_Red;}
		if(PlayerPrefs.HasKey("0HScoreStringLevel3")){ChooseLevel_Gray_4.sprite = ChooseLevel_Red;}
		if(PlayerPrefs.HasKey("0HScoreStringLevel4")){ChooseLevel_Gray_5.sprite = ChooseLevel_Red;}
		if(PlayerPrefs.HasKey("0HScoreStringLevel5"))
		{
			ChooseLevel_V_unhide.SetActive(true);
			ChooseLevel_Gray_V.sprite = ChooseLevel_Red;
		}
	}
	
	public void Give10ForLike()
	{		
		// One-time reward. The key is saved before the delay, so repeated taps during the wait
		// grant nothing more.
		if (!PlayerPrefs.HasKey ("Give10ForFBlike"))
		{
			Application.OpenURL("fb://page/000000000000000");
			PlayerPrefs.SetString("Give10ForFBlike", "fblike");
			
			StartCoroutine (WaitWhileOpenFB ());
		}
	}
	
	private IEnumerator WaitWhileOpenFB()
	{
		// After 2 scaled seconds, it grants 10 gold and removes the button.
		yield return new WaitForSeconds(2.0f);
		//give 10 gold
		UpdateScoreHiddenGold();
		//destroy button
		Destroy(fb_icon);
		
		//google analytics event
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop FB Like");
		}
	}
	
	public void DestroyNonconsumableObjects()
	{
		// Removes the one-time purchase buttons whose keys already exist, so they are not offered
		// twice.
		if (PlayerPrefs.HasKey ("Give10ForFBlike"))
		{
			Destroy(fb_icon);
		}
		
		if (PlayerPrefs.HasKey ("adRem"))
		{
			Destroy(removeAd_icon);
		}
		
		if (PlayerPrefs.HasKey ("UnLev"))
		{
			Destroy(unlockLevels_icon);
		}
	}
	//========================================================================================
	//WHERE AM I
	//========================================================================================
	public void WhereIam()
	{
		// The else-if order sets priority. If more than one flag were set, only the first match is
		// handled.
		if (imInMainMenu)
		{
			PopupMenu_Quit.SetActive(true);
		}
		else if (imInChooseLevel)
		{
			imInChooseLevel = false;
			imInMainMenu = true;
			PopupMenu_LevelChoose.SetActive(false);
			PopupMenu_Return_Button.SetActive(false);
		}
		else if (imInShop)
		{
			// Leaving the shop runs the gold-limit check again, since the balance may have changed
			// there.
			Weapon_Close_Shop();
			CheckForHackGold();
			
		}
		else if (imInSettings)
		{
			imInSettings = false;
			imInMainMenu = true;
			setSettingsDismiss();
		}
		else if (imInGPG)
		{
			imInGPG = false;
			imInMainMenu = true;
			// Leaving GPG turns PopupMenu_GPG back on and hides PopupMenu_GPG_OFF.
			PopupMenu_GPG.SetActive(true);
			PopupMenu_GPG_OFF.SetActive(false);
			setGPGDismiss();
		}
		else if (imInWeapons)
		{
			Weapon_Close_Shop();
			imInWeapons = false;
			imInMainMenu = true;
			setWeaponsDismiss();
		}
		else if (imInMoreLives)
		{
			// Back from more lives returns to level choice; back from the more-lives shop returns
			// to more lives.
			imInMoreLives = false;
			imInChooseLevel = true;
			setMoreLivesDismiss();
		}
		else if (imInMoreLivesShop)
		{
			imInMoreLivesShop = false;
			imInMoreLives = true;
			setShopDismiss ();
		}
	}
	
	/// <summary>
	/// Each ImIn* method sets one flag and clears all the others; some also log a screen name.
	/// </summary>
	public void ImInMainMenu()
	{
		imInMainMenu = true;
		imInChooseLevel = false;
		imInShop = false;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = false;
		imInWeapons = false;
		imInMoreLives = false;
		imInMoreLivesShop = false;
	}
	
	public void ImInChooseLevel()
	{
		imInChooseLevel = true;
		imInShop = false;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = false;
		imInMainMenu = false;
		imInWeapons = false;
		imInMoreLives = false;
		imInMoreLivesShop = false;
	}
	
	public void ImInShop()
	{
		imInChooseLevel = false;
		imInShop = true;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = false;
		imInMainMenu = false;
		imInWeapons = false;
		imInMoreLives = false;
		imInMoreLivesShop = false;
		
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop");
		}
	}
	
	public void ImInSettings()
	{
		imInChooseLevel = false;
		imInShop = false;
		imInSettings = true;
		imInShopNoCash = false;
		imInGPG = false;
		imInMainMenu = false;
		imInWeapons = false;
		imInMoreLives = false;
		imInMoreLivesShop = false;
		
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Settings");
		}
	}
	
	public void ImInGPG()
	{
		imInChooseLevel = false;
		imInShop = false;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = true;
		imInMainMenu = false;
		imInWeapons = false;
		imInMoreLives = false;
		imInMoreLivesShop = false;
	}
	
	public void ImInWeapons()
	{
		imInChooseLevel = false;
		imInShop = false;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = false;
		imInMainMenu = false;
		imInWeapons = true;
		imInMoreLives = false;
		imInMoreLivesShop = false;
		
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Weapons");
		}
	}
	
	public void ImInMoreLives()
	{
		imInMoreLives = true;
		imInChooseLevel = false;
		imInShop = false;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = false;
		imInMainMenu = false;
		imInWeapons = false;
		imInMoreLivesShop = false;
		
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Menu More Lives");
		}
	}
	
	public void ImInMoreLivesShop()
	{
		imInMoreLivesShop = true;
		imInMoreLives = false;
		imInChooseLevel = false;
		imInShop = false;
		imInSettings = false;
		imInShopNoCash = false;
		imInGPG = false;
		imInMainMenu = false;
		imInWeapons = false;
		
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Menu More Lives Shop");
		}
	}
	
	/// <summary>
	/// These methods only log screen names, with no effect on the game.
	/// </summary>
	public void CreditsGA()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Credits");
		}
	}
	
	public void OurGamesGA()
	{
		// Opens an external store page before logging.
		Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Our Games");
		}
	}
	
	/// <summary>
	/// The retry, refresh and shop methods below each log one fixed screen name for a level.
	/// </summary>
	public void GA_Retry_LVL_tut()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Retry Level Tutorial");
		}
	}
	
	public void GA_Retry_LVL_1()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Retry Level 1");
		}
	}
	
	public void GA_Retry_LVL_2()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Retry Level 2");
		}
	}
	
	public void GA_Retry_LVL_3()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Retry Level 3");
		}
	}
	
	public void GA_Retry_LVL_4()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Retry Level 4");
		}
	}
	
	public void GA_Retry_LVL_5()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Retry Level 5");
		}
	}
	
	public void GA_Refresh_LVL_1()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Refresh Level 1");
		}
	}
	
	public void GA_Refresh_LVL_2()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Refresh Level 2");
		}
	}
	
	public void GA_Refresh_LVL_3()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Refresh Level 3");
		}
	}
	
	public void GA_Refresh_LVL_4()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Refresh Level 4");
		}
	}
	
	public void GA_Refresh_LVL_5()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Refresh Level 5");
		}
	}
	
	public void GA_Shop_LVL_tut()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Level Tutorial");
		}
	}
	
	public void GA_Shop_LVL_1()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Level 1");
		}
	}
	
	public void GA_Shop_LVL_2()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Level 2");
		}
	}
	
	public void GA_Shop_LVL_3()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Level 3");
		}
	}
	
	public void GA_Shop_LVL_4()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Level 4");
		}
	}
	
	public void GA_Shop_LVL_5()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Level 5");
		}
	}
	
	public void GA_Shop_Others()
	{
		//google analytics event
        if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("MazeWar - Shop Others");
		}
	}
}
