/*
 * Tests for GUIscript2, the controller behind the HUD and menus. Each test seeds PlayerPrefs,
 * loads a scene by name and creates the controller, then runs frames so its start logic reads the
 * saved values. Button handlers are then called directly, and the tests check saved keys, gold,
 * lives, popup activity, sprites, time scale, audio volume and Social reports. Sounds builds a
 * menuSoundController with an AudioSource so Played can list the clips it played. Int, Has, Key
 * and Back are imported from MenuTests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuTests;

public class HudTests : SceneTest {
	/// <summary>
	/// The scene is loaded before the controller is created, because start behaviour differs
	/// between "menu" and level scenes.
	/// </summary>
	static GUIscript2 Hud(string scene) { Load(scene); return Mk<GUIscript2>(); }
	static menuSoundController Sounds() {
		var m = Make<menuSoundController>(); m.gameObject.AddComponent<AudioSource>(); return m;
	}
	static List<AudioClip> Played(menuSoundController m) => m.GetComponent<AudioSource>().played;

	[Fact]
	public void F6_HudGoldLivesMuteAndTerrainQualityAtStart() {
		// These values must be saved before Hud is called so the first frame reads them.
		PlayerPrefs.SetInt("SaveTotalScore", 120); PlayerPrefs.SetInt("LivesNumber", 2);
		PlayerPrefs.SetString("Mute", "Muting"); PlayerPrefs.SetString("Quality_Fastest", "qf");
		var h = Hud("L1"); Frame();
		// Two lives select the heart2 sprite.
		Assert.Equal("120", h.DisplayCounter.text); Assert.Equal("2", h.LivesCounter.text); Assert.Same(h.heart2, h.heart.sprite);
		Assert.Equal(0f, AudioListener.volume);
		// The Quality_Fastest key turns off trees and foliage and sets the base map distance to
		// 25.
		Assert.False(h.terrainObj.drawTreesAndFoliage); Assert.Equal(25f, h.terrainObj.basemapDistance);
	}

	[Fact]
	public void F6_FirstStartDefaultsAndTooMuchGoldLock() {
		// 35099 is one below the limit: no too-much-gold popup opens. 35100 opens it and hides
		// MenuOnScreenGUI.
		PlayerPrefs.SetInt("SaveTotalScore", 35099);
		var h = Hud("menu"); h.PopupMenu_TooMuchGold.SetActive(false); h.UnMuteButton.SetActive(false); Frame();
		// On a first start lives default to 3 and the menu scene writes no quality key.
		Assert.Equal(3, Int("LivesNumber")); Assert.False(h.PopupMenu_TooMuchGold.activeSelf);
		Assert.True(h.MuteButton.activeSelf); Assert.Equal(1f, AudioListener.volume); Assert.False(Has("Quality_Good"));
		PlayerPrefs.SetInt("SaveTotalScore", 35100);
		h = Hud("L1"); h.PopupMenu_TooMuchGold.SetActive(false); Frame();
		Assert.True(h.PopupMenu_TooMuchGold.activeSelf); Assert.False(h.MenuOnScreenGUI.activeSelf);
		// Loading the level scene without a saved quality key writes Quality_Good and keeps trees
		// on.
		Assert.Equal("qg", Key("Quality_Good")); Assert.True(h.terrainObj.drawTreesAndFoliage);
	}

	[Fact]
	public void F7_WeaponShopSelectBuyAchievementAndShopWhenShort() {
		PlayerPrefs.SetInt("SaveTotalScore", 300);
		// With 300 gold the rifle at 10 is affordable and the shotgun at 1000 is not.
		var h = Hud("menu"); h.cost_rifle = 10; h.cost_shotgun = 1000;
		h._GPautenticationWeapons = Make<GPautentication>(); h._menuSounds = Sounds();
		h.PopupMenu_Shop.SetActive(false); h.PopupMenu_LevelChoose.SetActive(false); Frame();
		h.Weapon_Rifle();
		Assert.Same(h.button_buy_10, h.button_buy_weapon.sprite); Assert.Same(h.button_weapon_selection_red, h.button_weapon_rifle.sprite);
		h.Weapon_Button_Buy_Selector();
		// Buying stores the purchase flag and takes 300 - 10 = 290. It also swaps the button to
		// play, reports the rifle achievement at 100 and plays the purchased clip.
		Assert.Equal("wrp", Key("Weapon_Rifle_Purchased")); Assert.Equal(290, Int("SaveTotalScore")); Assert.Same(h.button_buy_play, h.button_buy_weapon.sprite);
		Assert.Equal(new KeyValuePair<string, double>("achievement_rifle_unlocked", 100), Social.ReportedProgress.Single());
		Assert.Same(h._menuSounds.purchased, Played(h._menuSounds).Last());
		// Pressing buy again on an owned weapon opens level choice and spends nothing.
		h.Weapon_Button_Buy_Selector();
		Assert.True(h.PopupMenu_LevelChoose.activeSelf); Assert.Equal(290, Int("SaveTotalScore"));
		h.Weapon_Shotgun(); h.Weapon_Button_Buy_Selector();
		// If the player cannot afford the shotgun, the Shop replaces the weapons popup and no
		// purchase or selection key is saved.
		Assert.True(h.PopupMenu_Shop.activeSelf); Assert.False(h.PopupMenu_Weapons.activeSelf);
		Assert.False(Has("Weapon_Shotgun_Purchased")); Assert.False(Has("Weapon_Rifle")); Assert.Equal(290, Int("SaveTotalScore"));
		// Back followed by 0.3 s returns from the shop to the weapons popup.
		Back(); StandIn.Seconds(0.3f);
		Assert.True(h.PopupMenu_Weapons.activeSelf);
	}

	[Fact]
	public void F8_LevelGatedByUnlockKeyLoadsBehindBar() {
		var h = Hud("menu"); h.LoadingScreen.SetActive(false); Frame();
		h.Loadtestlevel(3); Frame(5);
		// Level 3 is still locked, so five frames later the scene is unchanged and no loading
		// screen is shown.
		Assert.Equal("menu", Scene); Assert.False(h.LoadingScreen.activeSelf);
		h.UnlockLevels(); h.SetUnlockedLevels();
		// Unlocking and then refreshing turns the gray level button red and shows the V marker.
		Assert.Same(h.ChooseLevel_Red, h.ChooseLevel_Gray_2.sprite); Assert.True(h.ChooseLevel_V_unhide.activeSelf);
		h.Loadtestlevel(3); Frame();
		// While loading, the text reads "LOADING n%", and the scene has switched within five more
		// frames.
		Assert.True(h.LoadingScreen.activeSelf); Assert.Matches(@"^LOADING \d+%$", h.LoadingScreen_Text.text);
		Frame(5);
		Assert.Equal("L3", Scene);
	}

	[Fact]
	public void F8_NegativeLivesOpenMoreLivesAndStartTheTimer() {
		PlayerPrefs.SetInt("LivesNumber", -1);
		var h = Hud("menu"); var t = Mk<countdownTimer25min>(); h._countdownTimer25min = t;
		h.PopupMenu_MoreLives.SetActive(false); Frame();
		h.Loadtestlevel(1); Frame(5);
		// Negative lives block the load and start the 25-minute timer, saving its key.
		Assert.True(h.PopupMenu_MoreLives.activeSelf); Assert.True(t.startC); Assert.True(Has("25minTimer")); Assert.Equal("menu", Scene);
		PlayerPrefs.SetInt("LivesNumber", 0);
		h.Loadtestlevel(1); Frame(5);
		// Zero lives still let the level load; only a negative count blocks it.
		Assert.Equal("L1", Scene);
	}

	[Fact]
	public void F9_BackPausesAfterFadeExitResumesQuit() {
		var h = Hud("L2"); var walk = Make<audioFootsteps>(); walk.gameObject.AddComponent<AudioSource>();
		var crc = Make<CameraRelativeControl>(); crc.gameObject.AddComponent<CharacterController>(); crc._musicSwitcherWalk = walk; h._CRCGUI = crc;
		h.fadeCanvasGroup.alpha = 0; h.PopupMenu.SetActive(false); Frame();
		crc.moveForward = true;
		// Back shows the pause popup and stops forward movement at once, but time only stops after
		// the fade, 20 frames later.
		Back();
		Assert.True(h.PopupMenu.activeSelf); Assert.False(crc.moveForward); Assert.Equal(1f, Time.timeScale);
		Frame(20);
		Assert.Equal(0f, Time.timeScale);
		h.ExitPauseGame(); Frame(20);
		// Exiting the pause hides the popup and restores time scale 1 within the same 20 frames.
		Assert.False(h.PopupMenu.activeSelf); Assert.Equal(1f, Time.timeScale);
		h.QuitGame();
		Assert.True(Application.quit);
	}

	[Fact]
	public void F9_MuteQualityLodAndMapView() {
		var h = Hud("menu"); var cam = Make<TouchCameraC>(); h.TouchCameraScript = cam;
		h.UnMuteButton.SetActive(false); h.Map2DCamera.SetActive(false); Frame();
		h.MuteSound();
		// Muting saves the Mute key and swaps the mute and unmute buttons; unmuting deletes the
		// key.
		Assert.Equal(0f, AudioListener.volume); Assert.True(Has("Mute")); Assert.True(h.UnMuteButton.activeSelf); Assert.False(h.MuteButton.activeSelf);
		h.UnMuteSound();
		Assert.Equal(1f, AudioListener.volume); Assert.False(Has("Mute"));
		h.Settings_Beautiful();
		// The Beautiful setting selects quality level 5, marks its button red and saves no
		// Quality_Good key.
		Assert.Equal(5, QualitySettings.GetQualityLevel()); Assert.Same(h.button_weapon_selection_red, h.button_settings_beautiful.sprite); Assert.False(Has("Quality_Good"));
		h.SetLodBias500(); Assert.Equal(500f, QualitySettings.lodBias);
		// The "0" bias handler sets 0.5, not 0.
		h.SetLodBias0(); Assert.Equal(0.5f, QualitySettings.lodBias);
		// The size is changed while the map is open to prove MapFunctionOff resets it to 5.
		h.MapFunction(); cam.cam.orthographicSize = 12f;
		Assert.True(h.Map2DCamera.activeSelf); Assert.False(h.ThirdPCamera.activeSelf); Assert.False(h.OnScreenGUI.activeSelf);
		h.MapFunctionOff();
		Assert.False(h.Map2DCamera.activeSelf); Assert.True(h.OnScreenGUI.activeSelf); Assert.Equal(5f, cam.cam.orthographicSize);
	}

	[Fact]
	public void F10_SixthHitKillsContinueFor20GoldWarmUp() {
		PlayerPrefs.SetInt("SaveTotalScore", 50); PlayerPrefs.SetInt("LivesNumber", 2);
		var h = Hud("L1"); h.PopupMenu_MazeDead.SetActive(false); h.WarmUpTimerTextGameObject.SetActive(false); h.CamF_grayscale.enabled = false;
		Frame();
		h.Healthbar(5);
		// Five hits change only the sprite; the sixth also slows time to 0.4, takes a life (2 to
		// 1) and turns on grayscale.
		Assert.Same(h.healthbar_5hit, h.healthbar.sprite); Assert.Equal(1f, Time.timeScale);
		h.Healthbar(6);
		Assert.Same(h.healthbar_6hit, h.healthbar.sprite); Assert.Equal(0.4f, Time.timeScale);
		Assert.Equal(1, Int("LivesNumber")); Assert.Same(h.heart1, h.heart.sprite); Assert.True(h.CamF_grayscale.enabled);
		// Twenty 0.1 s frames are 2 s; after that the dead popup is shown and time is stopped.
		StandIn.Frames(20, 0.1f);
		Assert.True(h.PopupMenu_MazeDead.activeSelf); Assert.Equal(0f, Time.timeScale);
		h.ContinueOrShopButton();
		// Continuing costs 20 gold (50 to 30), restores a life (1 to 2), clears the health bar and
		// starts the warm-up.
		Assert.Equal(30, Int("SaveTotalScore")); Assert.Equal(2, Int("LivesNumber")); Assert.False(h.PopupMenu_MazeDead.activeSelf);
		Assert.Same(h.healthbar_0hit, h.healthbar.sprite); Assert.True(h.WarmUpTimerTextGameObject.activeSelf);
		Frame();
		Assert.Equal("3", h.WarmUpTimerText.text);
		Frame(125);
		// The countdown starts at "3" and reaches "FIGHT!" with time still stopped; 30 more frames
		// resume play and hide the text and grayscale.
		Assert.Equal("FIGHT!", h.WarmUpTimerText.text); Assert.Equal(0f, Time.timeScale);
		Frame(30);
		Assert.Equal(1f, Time.timeScale); Assert.False(h.WarmUpTimerTextGameObject.activeSelf); Assert.False(h.CamF_grayscale.enabled);
	}

	[Fact]
	public void F10_OutOfLivesAdLifeRenewFor60OrShop() {
		PlayerPrefs.SetInt("SaveTotalScore", 70); PlayerPrefs.SetInt("LivesNumber", 0);
		var h = Hud("L1"); var t = Mk<countdownTimer25min>(); h._countdownTimer25min = t;
		h.PopupMenu_MoreLives.SetActive(false); h.PopupMenu_Shop.SetActive(false); h.PopupMenu_MazeDead.SetActive(false); Frame();
		h.testMazeDead(); StandIn.Frames(20, 0.1f);
		// A death at zero lives goes to -1 and shows the death heart and the more-lives popup
		// instead of the maze-dead one.
		Assert.Equal(-1, Int("LivesNumber")); Assert.Same(h.heart_death, h.heart.sprite);
		Assert.True(h.PopupMenu_MoreLives.activeSelf); Assert.False(h.PopupMenu_MazeDead.activeSelf); Assert.True(Has("25minTimer"));
		h.WatchedVideoAd(); Frame();
		// A watched ad restores lives to 0, destroys the ad button and deletes the timer key.
		Assert.Equal(0, Int("LivesNumber")); Assert.False(h.PopupMenu_MoreLives.activeSelf); Assert.True(h.WatchVidAd == null); Assert.False(Has("25minTimer"));
		h.testMazeDead(); StandIn.Frames(20, 0.1f);
		h.RenewLife();
		// Renewing costs 60 gold (70 to 10), sets lives to 3 and stops the timer.
		Assert.Equal(3, Int("LivesNumber")); Assert.Equal(10, Int("SaveTotalScore")); Assert.False(t.startC); Assert.False(h.PopupMenu_MoreLives.activeSelf);
		h.RenewLife();
		// With only 10 gold left, renewing opens the Shop and lives stay 3.
		Assert.True(h.PopupMenu_Shop.activeSelf); Assert.Equal(3, Int("LivesNumber"));
	}

	[Fact]
	public void F11_FacebookLikePaysTenOnceAfterTwoSeconds() {
		PlayerPrefs.SetInt("SaveTotalScore", 5);
		var h = Hud("menu"); Frame();
		h.Give10ForLike(); h.Give10ForLike();
		// Two quick calls open the page only once, and no gold is paid until time passes.
		Assert.Equal("fb://page/000000000000000", Application.OpenedURLs.Single()); Assert.Equal(5, Int("SaveTotalScore"));
		StandIn.Seconds(2.1f);
		// About 2 s later gold goes from 5 to 15, the counter updates and the like icon is
		// destroyed.
		Assert.Equal(15, Int("SaveTotalScore")); Assert.Equal("15", h.DisplayCounter.text); Assert.True(h.fb_icon == null);
		h.Give10ForLike(); StandIn.Seconds(2.1f);
		// Once the icon is gone, further calls open nothing and pay nothing.
		Assert.Equal(15, Int("SaveTotalScore")); Assert.Single(Application.OpenedURLs);
	}

	[Fact]
	public void F11_DailyAdRewardGoldPacksAndOwnedIcons() {
		PlayerPrefs.SetString("adRem", "ar");
		var h = Hud("menu"); h._menuSounds = Sounds(); Frame();
		h.WatchedVideAd_Reward();
		// The ad reward adds 10, hides the daily popup and plays the purchased clip.
		Assert.Equal(10, Int("SaveTotalScore")); Assert.False(h.PopupMenu_DailyReward.activeSelf); Assert.Same(h._menuSounds.purchased, Played(h._menuSounds).Single());
		h.UpdateScore_50_static(); h.UpdateScore_5000_static();
		// The two pack handlers together raise 10 to 7110.
		Assert.Equal(7110, Int("SaveTotalScore"));
		h.DestroyNonconsumableObjects(); Frame();
		// Only the remove-ad icon is destroyed, because the adRem key was saved; the like and
		// unlock icons remain.
		Assert.True(h.removeAd_icon == null); Assert.False(h.fb_icon == null || h.unlockLevels_icon == null);
	}
}
