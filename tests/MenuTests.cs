/*
 * Drives the menu and level screens through xUnit facts. Each fact builds a scene, advances
 * frames, and checks which objects are active, which PlayerPrefs keys are saved, and the recorded
 * audio, ad, Android and social calls. Menu loads a scene, adds a MainCamera and sound objects,
 * and returns a GUI_Controller; most facts then press its buttons or send Escape through Back.
 * Until polls between frames for work that finishes on other threads, such as the HTTP server that
 * Serve starts or the remote config fetch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Firebase.RemoteConfig;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest {
	// Make, with the blanks of the game's own scripts kept inactive (their Awake/Start would run on empty fields).
	internal static void Load(string scene) {
		// Index 0 is "menu" and index i is "L" + i, so the 34 entries also name L1 to L33;
		// Level2_button ends in "L2", and Load_ID_NextLevel from "L3" ends in "L4".
		StandIn.Scenes = Enumerable.Range(0, 34).Select(i => i == 0 ? "menu" : "L" + i).ToList();
		SceneManager.LoadScene(scene);
		// In Unity LoadScene finishes on the next frame, so this frame makes the new scene current
		// before a fact goes on.
		Frame();
	}
	internal static string Scene => SceneManager.GetActiveScene().name;
	/// <summary>
	/// An Escape key-up plus one frame, so each call moves the screens by exactly one step.
	/// </summary>
	internal static void Back() { Input.SetKeyUp(KeyCode.Escape); Frame(); }
	internal static bool Has(string k) => PlayerPrefs.HasKey(k);
	internal static string Key(string k) => PlayerPrefs.GetString(k);
	internal static int Int(string k) => PlayerPrefs.GetInt(k);
	internal static string LastSound => AndroidNativeAudio.Files[AndroidNativeAudio.Played.Last()];
	/// <summary>
	/// Tries up to 500 times, with a 10 ms sleep and a frame between tries, which is about five
	/// seconds. A predicate that throws InvalidOperationException counts as not yet done. On
	/// timeout it just returns, and the asserts that follow report the failure.
	/// </summary>
	internal static void Until(Func<bool> done) {
		for (int i = 0; i < 500; i++) { try { if (done()) return; } catch (InvalidOperationException) { } Thread.Sleep(10); Frame(); }
	}
	static GUI_Controller Menu(string scene = "menu") {
		Load(scene);
		new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();
		Make<AndroidNativeSound>(); Make<LevelChooseMusic>();
		return Mk<GUI_Controller>();
	}

	[Fact]
	public void F1_GuiControllerMenuScreensBackKeyAndQuitDialog() {
		// The quit dialog is switched off before the first frame, so the fact starts with no
		// dialog open.
		var g = Menu(); g.GUI_Menu_QuitGame.SetActive(false); Frame();
		g.Open_Settings_GUI();
		Assert.True(g.GUI_Menu_Settings.activeSelf); Assert.False(g.Button_Menu_Play.activeSelf);
		Back();
		Assert.False(g.GUI_Menu_Settings.activeSelf); Assert.True(g.Button_Menu_Play.activeSelf);
		// From the main screen Escape opens the quit dialog and hides the logo instead of leaving.
		Back();
		Assert.True(g.GUI_Menu_QuitGame.activeSelf); Assert.False(g.Menu_3DM3_Logo.activeSelf);
		Back();
		Assert.False(g.GUI_Menu_QuitGame.activeSelf); Assert.True(g.Menu_3DM3_Logo.activeSelf);
		Back(); g.QuitGame();
		Assert.True(Application.quit);
	}

	[Fact]
	public void F1_BackWalksNestedScreensOneStep() {
		var g = Menu(); Frame();
		// EarnCoins opens on top of Characters. Back closes only the top screen, then Characters
		// itself, and SignOut falls back to Settings.
		g.Open_Characters_GUI(); g.Open_EarnCoins_GUI();
		Back();
		Assert.False(g.GUI_Menu_EarnCoins.activeSelf); Assert.True(g.GUI_Menu_CharactersChilds.activeSelf); Assert.True(g.GUI_Menu_Characters.activeSelf);
		Back();
		Assert.False(g.GUI_Menu_Characters.activeSelf); Assert.True(g.Button_Menu_Characters.activeSelf);
		g.Open_Settings_GUI(); g.Open_SignOutGP_GUI();
		Back();
		Assert.True(g.GUI_Menu_Settings.activeSelf); Assert.False(g.GUI_Menu_SignOut.activeSelf);
	}

	[Fact]
	public void F2_GuiControllerCountersAndRewards() {
		// Worked totals: 250 plus 25 for the daily video is 275, and each installed-app claim adds
		// 100, giving 375 and then 475. Flowers go from 3 to 4.
		PlayerPrefs.SetInt("SaveTotalScore", 250); PlayerPrefs.SetInt("SaveTotalScoreFlowers", 3);
		var g = Menu(); Frame();
		Assert.Equal("250", g.DisplayCounter.text); Assert.Equal("3", g.DisplayCounterFlowers.text); Assert.Equal("0", g.DisplayCounterMushrooms.text);
		GUI_Controller.UpdateScoreFlowers();
		Assert.Equal("4", g.DisplayCounterFlowers.text);
		g.UpdateScoreForDailyVideo();
		Assert.Equal("275", g.DisplayCounter.text); Assert.Equal(275, Int("SaveTotalScore"));
		g.UpdateScoreForAppInstalled2();
		// The Maze2 claim pays 100 yet writes no Maze2_installed_Claimed key while no
		// Maze2_installed value is saved.
		Assert.Equal(375, Int("SaveTotalScore")); Assert.False(Has("Maze2_installed_Claimed"));
		PlayerPrefs.SetString("Maze1_installed", "m1in");
		g.UpdateScoreForAppInstalled();
		// The claimed key holds the installed value with "c" appended.
		Assert.Equal("475", g.DisplayCounter.text); Assert.Equal("m1inc", Key("Maze1_installed_Claimed"));
	}

	[Fact]
	public void F2_ThousandPrizeOnceAfterEverySeasonsLastLevel() {
		// Level 8 finished in seasons 1 to 3 is not enough; the popup also needs
		// Level8_S04_finished.
		for (int s = 1; s <= 3; s++) PlayerPrefs.SetString("Level8_S0" + s + "_finished", "f");
		var g = Menu(); g.GUI_Congratulations.SetActive(false); Frame();
		Assert.False(g.GUI_Congratulations.activeSelf);
		PlayerPrefs.SetString("Level8_S04_finished", "f");
		g = Menu(); g.GUI_Congratulations.SetActive(false); Frame();
		Assert.True(g.GUI_Congratulations.activeSelf);
		g.Exit_Congratulations();
		// Nothing in this fact saves a total, so the prize alone makes 1000. The third menu shows
		// no popup, so it is paid once.
		Assert.Equal(1000, Int("SaveTotalScore")); Assert.Equal("1000", g.DisplayCounter.text);
		g = Menu(); g.GUI_Congratulations.SetActive(false); Frame();
		Assert.False(g.GUI_Congratulations.activeSelf);
	}

	[Fact]
	public void F3_GuiControllerSoundAndQualitySavedAndRestored() {
		var g = Menu(); Frame();
		Assert.False(g.Quality_Settings.isOn);
		g.Sounds_Settings.isOn = true;
		// Counted after sound is switched on, so only the switch-off adds a clip, exactly one
		// Menu_Plop.
		int plays = AndroidNativeAudio.Played.Count;
		g.Sounds_Settings.isOn = false;
		Assert.Equal(0f, AudioListener.volume); Assert.True(Has("Audio_Muted")); Assert.False(Has("Audio_Unmuted"));
		Assert.Equal(plays + 1, AndroidNativeAudio.Played.Count); Assert.Equal("Menu_Plop.wav", LastSound);
		g.Open_Settings_GUI();
		Assert.Equal(plays + 1, AndroidNativeAudio.Played.Count);
		g.Quality_Settings.isOn = true;
		Assert.Equal(3, QualitySettings.GetQualityLevel()); Assert.True(Has("Hi_Quality"));
		// Volume and quality are reset by hand, so the next menu must restore them from the saved
		// keys alone.
		AudioListener.volume = 1f; QualitySettings.SetQualityLevel(0);
		g = Menu(); Frame();
		Assert.Equal(0f, AudioListener.volume); Assert.False(g.Sounds_Settings.isOn);
		Assert.Equal(3, QualitySettings.GetQualityLevel()); Assert.True(g.Quality_Settings.isOn);
		g.Quality_Settings.isOn = false;
		// Switching quality off gives level 2, not 0, and swaps Hi_Quality for Lo_Quality.
		Assert.Equal(2, QualitySettings.GetQualityLevel()); Assert.True(Has("Lo_Quality")); Assert.False(Has("Hi_Quality"));
	}

	[Fact]
	public void F4_GuiControllerLevelButtonLoadsBehindLoadingBar() {
		var g = Menu(); g.LoadingScreen.SetActive(false); Frame();
		// The base text is preset, so the regex proves the controller appends "... " and a whole
		// percentage to it.
		g.LoadingScreen_Text.text = "Loading";
		g.Level2_button();
		Assert.Equal(1, AdmobVNTIS_Interstitial.ShowCalls); Assert.False(g.GUI_Menu_LevelChoose.activeSelf);
		// After 0.7 s the loading screen is up, and five more frames finish loading "L2".
		StandIn.Seconds(0.7f);
		Assert.True(g.LoadingScreen.activeSelf); Assert.Matches(@"^Loading\.\.\. \d+%$", g.LoadingScreen_Text.text);
		Frame(5);
		Assert.Equal("L2", Scene);
	}

	[Fact]
	public void F4_LockedLevelDeniedSameAndNextLevelReload() {
		var g = Menu(); Frame();
		// With no Level3_S01_score key the level stays locked: the menu stays, Access_Denied plays
		// and no interstitial shows.
		PlayerPrefs.DeleteKey("Level3_S01_score");
		g.Level3_button(); StandIn.Seconds(1f);
		Assert.Equal("menu", Scene); Assert.Equal("Access_Denied.wav", LastSound); Assert.Equal(0, AdmobVNTIS_Interstitial.ShowCalls);
		g = Menu("L3"); Frame();
		g.Load_ID_NextLevel(); StandIn.Seconds(1.5f);
		Assert.Equal("L4", Scene);
		g = Menu(); Frame();
		g.Load_ID_SameLevel(); StandIn.Seconds(1.5f);
		// ShowCalls carries over between Menu calls, so 2 means one interstitial for each of the
		// next-level and same-level loads. From the menu, the same-level load reloads "menu".
		Assert.Equal("menu", Scene); Assert.Equal(2, AdmobVNTIS_Interstitial.ShowCalls);
	}

	[Fact]
	public void F5_GuiControllerInLevelBackPausesResumesAndLeavesAfterEnd() {
		var g = Menu("L5"); g.exit_gui.SetActive(false); Frame();
		// In a level the first Escape sets timeScale to 0 and shows the exit screen and banner;
		// the second Escape undoes all three.
		Back();
		Assert.True(g.exit_gui.activeSelf); Assert.True(AdmobVNTIS.BannerShown); Assert.Equal(0f, Time.timeScale);
		Back();
		Assert.False(g.exit_gui.activeSelf); Assert.False(AdmobVNTIS.BannerShown); Assert.Equal(1f, Time.timeScale);
		// After ImInEndLevel, Escape returns to the menu within 1.5 s and shows no interstitial.
		g.ImInEndLevel(); Back(); StandIn.Seconds(1.5f);
		Assert.Equal("menu", Scene); Assert.Equal(0, AdmobVNTIS_Interstitial.ShowCalls);
	}

	[Fact]
	public void F12_DailyRewardPopup24hAfterSavedStartThenNewCycle() {
		// 1441 minutes is one day and one minute, so the saved start has just expired. The key
		// holds DateTime.ToBinary text.
		PlayerPrefs.SetString("24hTimer", DateTime.Now.AddMinutes(-1441).ToBinary().ToString());
		var t = Mk<countdownTimer24h>(); t._PopupMenu_DailyReward.SetActive(false);
		Frame();
		Assert.True(t._PopupMenu_DailyReward.activeSelf); Assert.True(t.startC24h);
		// The key is rewritten to the current time, which starts the next cycle.
		Assert.InRange((DateTime.Now - DateTime.FromBinary(Convert.ToInt64(Key("24hTimer")))).TotalSeconds, 0, 5);
	}

	[Fact]
	public void F12_BeforeTheDayEndsOnlyTheTimeShows() {
		// After 60 minutes just under 23 hours remain, e.g. 22:59:59.9. The expected 59:59 matches
		// only the minutes and seconds of that.
		PlayerPrefs.SetString("24hTimer", DateTime.Now.AddMinutes(-60).ToBinary().ToString());
		var t = Mk<countdownTimer24h>(); t._PopupMenu_DailyReward.SetActive(false);
		Frame();
		Assert.False(t._PopupMenu_DailyReward.activeSelf); Assert.Equal("59:59", countdownTimer24h.livesTimer24h);
		// With no saved key no popup shows, and a new key is written instead.
		PlayerPrefs.DeleteKey("24hTimer");
		t = Mk<countdownTimer24h>(); t._PopupMenu_DailyReward.SetActive(false);
		Frame();
		Assert.False(t._PopupMenu_DailyReward.activeSelf); Assert.True(Has("24hTimer"));
	}

	[Fact]
	public void F13_LivesRefillAfter25MinutesShowingMinutesSeconds() {
		Load("menu");
		// A timer started 24 minutes ago leaves about 59.9 seconds, shown truncated as 00:59, and
		// the lives count stays at -1.
		PlayerPrefs.SetInt("LivesNumber", -1);
		PlayerPrefs.SetString("25minTimer", DateTime.Now.AddMinutes(-24).ToBinary().ToString());
		var hud = Mk<GUIscript2>(); var t = Mk<countdownTimer25min>(); t._GUIscript3 = hud;
		Frame(2);
		Assert.Equal("00:59", hud.TimerLivesCounter.text); Assert.Equal(-1, Int("LivesNumber"));
		PlayerPrefs.SetString("25minTimer", DateTime.Now.AddMinutes(-26).ToBinary().ToString());
		// At 26 minutes ReadCounter refills to 3, deletes the key and shows 00:00. The extra frame
		// proves the refill is not added twice.
		t.ReadCounter(); Frame();
		Assert.Equal(3, Int("LivesNumber")); Assert.False(Has("25minTimer")); Assert.Equal("00:00", countdownTimer25min.livesTimer);
		Frame();
		Assert.Equal(3, Int("LivesNumber"));
	}

	[Fact]
	public void F14_VideoForGoldThenTenMinuteCooldownDenies() {
		var g = Menu(); Make<Unityads_show>(); g._countdownTimerAds = Make<countdownTimerAds>();
		g.TimerAds.text = "WATCH"; Frame();
		// The first video pays 25, saves AdsTimer and dims the button's red channel to 0.32.
		g._countdownTimerAds.Button_WatchVideoGold();
		Assert.Equal(25, Int("SaveTotalScore")); Assert.True(Has("AdsTimer")); Assert.Equal(0.32f, g.button_shop_videoad.color.r);
		Frame();
		// One frame after it starts, the ten-minute cooldown shows 09:59.
		Assert.Equal("09:59", g.TimerAds.text);
		g._countdownTimerAds.Button_WatchVideoGold();
		// A second press within the cooldown shows no ad, plays Access_Denied and pays nothing.
		Assert.Single(Advertisement.Shown); Assert.Equal("Access_Denied.wav", LastSound); Assert.Equal(25, Int("SaveTotalScore"));
	}

	[Fact]
	public void F14_CooldownOverRestoresTheButton() {
		// 11 minutes ago is past the ten-minute cooldown: the text is left alone, red returns to
		// 0.54 and the key is deleted.
		PlayerPrefs.SetString("AdsTimer", DateTime.Now.AddMinutes(-11).ToBinary().ToString());
		var g = Menu(); Make<Unityads_show>(); g._countdownTimerAds = Make<countdownTimerAds>();
		g.TimerAds.text = "WATCH"; Frame();
		Assert.Equal("WATCH", g.TimerAds.text); Assert.Equal(0.54f, g.button_shop_videoad.color.r); Assert.False(Has("AdsTimer"));
		g._countdownTimerAds.Button_WatchVideoGold();
		Assert.Single(Advertisement.Shown); Assert.Equal(25, Int("SaveTotalScore"));
	}

	[Fact]
	public void F15_FinishedRewardedAdPaysSkippedPaysNothingNotReadyNoInternet() {
		var g = Menu(); var ads = Make<Unityads_show>(); ads._ImageDisplayXYVertical.characterName = "Monster1";
		g.GUI_Menu_NoInternet.SetActive(false); Frame();
		// Skipped pays nothing. Finished saves the lower-case character name under Play_Monster1.
		// When the ad is not ready, the no-internet popup opens and the show count stays at two.
		Advertisement.Result = ShowResult.Skipped;
		ads.WatchVid_Monster1(); ads.ShowRewardedAd();
		Assert.False(Has("Play_Monster1"));
		Advertisement.Result = ShowResult.Finished; ads.WatchVid_Monster1(); ads.ShowRewardedAd();
		Assert.Equal("monster1", Key("Play_Monster1"));
		Advertisement.Ready = false; ads.ShowRewardedAd();
		Assert.True(g.GUI_Menu_NoInternet.activeSelf); Assert.Equal(2, Advertisement.Shown.Count);
	}

	[Fact]
	public void F15_InLevelFinishedAdResumesFromZeroPoints() {
		var g = Menu("L2"); var ads = Make<Unityads_show>(); var music = Make<musicSwitcher>();
		var player = new GameObject("player"); player.SetActive(false);
		UltimateController.Instance = player.AddComponent<UltimateController>();
		g.exit_gui.SetActive(false); Frame();
		ads.SwitchOnGUI_Zero(); music.StopMusic();
		// A failed ad leaves the zero-points screen up; a finished ad closes it and reactivates
		// the music object stopped above.
		Advertisement.Result = ShowResult.Failed; ads.ShowRewardedAd();
		Assert.True(ads.gui_zeropoints.activeSelf);
		Advertisement.Result = ShowResult.Finished; ads.ShowRewardedAd();
		Assert.False(ads.gui_zeropoints.activeSelf); Assert.True(music.audioSourceMusic.activeSelf);
		Back();
		Assert.True(g.exit_gui.activeSelf);
		// While the zero-points screen is open, Escape leaves the level for the menu.
		Back(); ads.SwitchOnGUI_Zero(); Back(); StandIn.Seconds(1.5f);
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void F16_AdRemKeyRemovesAdObjects() {
		var keep = Make<adsRemovedScript>(); Frame();
		PlayerPrefs.SetString("adRem", "ar");
		var gone = Make<adsRemovedScript>(); Frame();
		// In Unity, == null is true for destroyed objects. With adRem saved, both ad objects are
		// gone, while the earlier component keeps its agent.
		Assert.True(gone.admobAgent == null && gone.admobListener == null); Assert.False(keep.admobAgent == null);
	}

	[Fact]
	public void F17_InstalledSisterAppsSwapButtonsClaimedRemoveThem() {
		// At first only the Maze2 id is installed, so only the Maze2 buttons swap.
		AndroidJavaObject.InstalledPackages.Add("com.lorrorix.Maze2");
		var g = Menu(); var c = Make<checkApksCoins>(); g._checkApksCoins = c;
		c.Button_3DM1_Get.SetActive(false); c.Button_3DM2_Get.SetActive(false); Frame();
		c.Start_LoopChecker();
		Assert.False(c.Button_3DM2.activeSelf); Assert.True(c.Button_3DM2_Get.activeSelf); Assert.Equal("m1in", Key("Maze2_installed"));
		Assert.True(c.Button_3DM1.activeSelf); Assert.False(Has("Maze1_installed"));
		// The loop checks again within 1.2 s and finds the newly installed id.
		AndroidJavaObject.InstalledPackages.Add("com.lorrorix.Maze"); StandIn.Seconds(1.2f);
		Assert.True(c.Button_3DM1_Get.activeSelf); Assert.True(Has("Maze1_installed"));
		g.UpdateScoreForAppInstalled2(); Frame();
		// Claiming Maze2 destroys both of its buttons; the Maze1 buttons stay.
		Assert.True(c.Button_3DM2 == null && c.Button_3DM2_Get == null); Assert.False(c.Button_3DM1 == null);
	}

	static HttpListener Serve(string body) {
		// Binding port 0 lets the system pick a free port, which the listener then takes over.
		var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0); probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
		var h = new HttpListener(); h.Prefixes.Add("http://127.0.0.1:" + port + "/"); h.Start();
		// Requests the game makes to downloads.example go to this listener.
		WWW.HostAddresses["downloads.example"] = "127.0.0.1:" + port;
		// A background thread answers every request with the same body. Disposing the listener
		// makes GetContext throw, which ends the loop.
		new Thread(() => {
			try { while (true) { var c = h.GetContext(); var b = System.Text.Encoding.UTF8.GetBytes(body); c.Response.OutputStream.Write(b, 0, b.Length); c.Response.Close(); } } catch { }
		}) { IsBackground = true }.Start();
		return h;
	}
	/// <summary>
	/// 22 package ids, com.block0 to com.block21, one per line.
	/// </summary>
	static readonly string BlockList = string.Join("\n", Enumerable.Range(0, 22).Select(i => "com.block" + i));
	/// <summary>
	/// One recorded getLaunchIntentForPackage call for each package id the game checks.
	/// </summary>
	static int Checked => AndroidJavaObject.Calls.Count(c => c.Contains("getLaunchIntentForPackage"));

	[Fact]
	public void F18_NotGenuineAndBlockListedInstalledAppSwitchesToHackedShop() {
		AndroidJavaObject.InstalledPackages.Add("com.block5");
		using (var h = Serve(BlockList)) {
			Load("menu");
			var c = Make<checkForApk>(); c.Popup_ApkAltered.SetActive(false); c.ShopHacked_Button.SetActive(false); c.Popup_ShopHacked.SetActive(false);
			Frame();
			Assert.True(c.Popup_ApkAltered.activeSelf); Assert.False(c.Popup_onscreenOff.activeSelf);
			Until(() => c.ShopHacked_Button.activeSelf);
			// com.block5 is the sixth entry and the count is 6, so checking stops at the first
			// installed id.
			Assert.True(c.ShopHacked_Button.activeSelf); Assert.False(c.ShopNormal_Button.activeSelf); Assert.Equal(6, Checked);
			c.ShowHackedShopPopup();
			Assert.True(c.Popup_ShopHacked.activeSelf); Assert.False(c.Popup_ShopNormal.activeSelf);
		}
	}

	[Fact]
	public void F18_NoInstalledIdOrInLevelKeepsTheShop() {
		using (var h = Serve(BlockList)) {
			Load("menu");
			var c = Make<checkForApk>(); c.Popup_ShopHacked.SetActive(false); Frame();
			// With no id installed the count settles at 43, and Until waits for that before the
			// shop is judged.
			Until(() => Checked == 43);
			c.ShowHackedShopPopup();
			Assert.Equal(43, Checked); Assert.True(c.ShopNormal_Button.activeSelf); Assert.False(c.Popup_ShopHacked.activeSelf);
			AndroidJavaObject.InstalledPackages.Add("com.block21");
			Load("L1");
			c = Make<checkForApk>(); c.ShopHacked_Button.SetActive(false); Frame();
			// com.block21 is the last of 22 entries, so this pass makes all 22 checks; even so, in
			// a level the hacked button stays hidden.
			Until(() => Checked == 43 + 22);
			c.DestroyShopForWeapons(); Frame();
			Assert.True(c.Popup_ShopNormal == null); Assert.False(c.ShopHacked_Button.activeSelf);
		}
	}

	[Fact]
	public void F19_VersionShownInSettings() {
		Application.version = "2.7.1";
		var v = Make<checkVersion>(); Frame();
		Assert.Equal("ver. 2.7.1", v.versionInSettings.text);
	}

	[Fact]
	public void F20_SubmitsTheOtherButton() {
		var c = Make<colorChangeUItext>(); int taps = 0;
		c.currentButton.onClick.AddListener(() => taps++);
		c.ClickButton_ColorPressed();
		Assert.Equal(1, taps);
	}

	[Fact]
	public void F21_CookieBannerUntilAcceptedAndPrivacyLink() {
		var c = Make<CookieConsentScript>(); c.cookiesConsentBanner.SetActive(false); Frame();
		Assert.True(c.cookiesConsentBanner.activeSelf);
		c.UserAccepted();
		Assert.False(c.cookiesConsentBanner.activeSelf); Assert.Equal("ca", Key("CookiesAccepted"));
		c = Make<CookieConsentScript>(); c.cookiesConsentBanner.SetActive(false); Frame();
		Assert.False(c.cookiesConsentBanner.activeSelf);
		c.GoToPrivacyPolicy();
		Assert.Equal("http://studio.example/privacy-policy", Application.OpenedURLs.Single());
	}

	[Fact]
	public void F22_RemoteConfigFlagsWrittenToPlayerPrefs() {
		// One flag is a bool and the other is the string "true", and both take effect.
		FirebaseRemoteConfig.ServerValues["rconf_3dm3_moretime"] = true;
		FirebaseRemoteConfig.ServerValues["rconf_3dm3_unlockall"] = "true";
		Make<firebase_init_bfr>(); Frame();
		Until(() => Debug.Lines.ToArray().Any(l => l.StartsWith("Remote data loaded")));
		// Unlocking writes score keys from Level2_S01 to Level8_S04 and leaves Level1_S01 unset.
		Assert.Equal("mrt", Key("RCONF_MORETIMEx2")); Assert.Equal("l2s01unlock", Key("Level2_S01_score"));
		Assert.Equal("l8s04unlock", Key("Level8_S04_score")); Assert.False(Has("Level1_S01_score"));
	}

	[Fact]
	public void F22_FlagsOffRemoveMoreTimeAndUnlockNothing() {
		PlayerPrefs.SetString("RCONF_MORETIMEx2", "mrt");
		FirebaseRemoteConfig.ServerValues["rconf_3dm3_moretime"] = false;
		// The values arrive after an asynchronous fetch, so the fact waits for the log line.
		Make<firebase_init_bfr>(); Frame();
		Until(() => Debug.Lines.ToArray().Any(l => l.StartsWith("Remote data loaded")));
		Assert.False(Has("RCONF_MORETIMEx2")); Assert.False(Has("Level2_S01_score"));
	}

	[Fact]
	public void F23_SavesScreenshotPngAndOpensShareChooser() {
		// One second of slack lets a file time that was rounded down still count as new.
		var before = DateTime.Now.AddSeconds(-1);
		Make<ShareImage>().ShareScreenshot();
		var png = new DirectoryInfo(Application.persistentDataPath).GetFiles("*.png").OrderBy(f => f.LastWriteTime).Last();
		// 0x89 is the first byte of the PNG signature.
		Assert.True(png.LastWriteTime >= before); Assert.Equal(0x89, File.ReadAllBytes(png.FullName)[0]);
		// The share intent carries the saved file's URI, the image/png type, and subject and text
		// extras, and it is started last.
		Assert.Contains("android.net.Uri.parse(file://" + png.FullName + ")", AndroidJavaObject.Calls);
		Assert.Contains("android.content.Intent.setType(image/png)", AndroidJavaObject.Calls);
		Assert.Contains("android.content.Intent.putExtra(EXTRA_SUBJECT, Rebus Guess The Movie Game)", AndroidJavaObject.Calls);
		Assert.Contains(AndroidJavaObject.Calls, c => c.StartsWith("android.content.Intent.putExtra(EXTRA_TEXT, Which Hollywood") && c.EndsWith("id=com.lorrorix.Maze3)"));
		Assert.StartsWith("android.app.Activity.startActivity(", AndroidJavaObject.Calls.Last());
	}

	[Fact]
	public void F24_TextGetsTheLocalizedProceduralString() {
		var l = Make<LoadStringFromScriptExample>(); Frame();
		Assert.Equal("Procedural Maze", l.text.text);
	}

	[Fact]
	public void F25_TryToUnlockKeepsOnlyTheShownCharactersPlayKey() {
		PlayerPrefs.SetString("Play_Mazer", "mazer"); PlayerPrefs.SetString("Play_Ghost", "ghost");
		var d = Make<ImageDisplayXYVertical>(); d.characterName = "Fox";
		d.TryToUnlock();
		// Unlocking one character deletes the other Play_ keys. An unknown name writes nothing and
		// keeps Play_Fox.
		Assert.Equal("fox", Key("Play_Fox")); Assert.False(Has("Play_Mazer") || Has("Play_Ghost"));
		d.characterName = "Nobody"; d.TryToUnlock();
		Assert.True(Has("Play_Fox")); Assert.False(Has("Play_Nobody"));
	}

	[Fact]
	public void F26_PlayGamesSignInAchievementsLeaderboardSignOut() {
		var g = Menu(); var gp = Make<GPautentication>(); g._GPautentication = gp; Frame();
		Assert.True(Social.localUser.authenticated);
		gp.SendMessage("Achievement_Mines");
		PlayerPrefs.SetInt("SumPoints", 1234);
		gp.SendMessage("UpdateLeaderboardsEndLevel");
		// The mines achievement reports 100, and the leaderboard gets the saved SumPoints.
		Assert.Equal(new KeyValuePair<string, double>("achievement_mines", 100), Social.ReportedProgress.Single());
		Assert.Equal(new KeyValuePair<string, long>("leaderboard_sum_points", 1234), Social.ReportedScores.Single());
		g.Open_Settings_GUI(); g.Open_SignOutGP_GUI(); g.Exit_SignOutGP_confirmed_GUI();
		Assert.False(Social.localUser.authenticated); Assert.True(g.GUI_Menu_Settings.activeSelf);
		gp.SendMessage("Achievement_Shotgun_Unlocked");
		Assert.Single(Social.ReportedProgress);
	}
}
