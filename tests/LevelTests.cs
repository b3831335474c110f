/*
 * Tests for in-level gameplay scripts: pickups, dynamite, the points timer, level end scoring and
 * a set of animated or moving props. Level installs a build list of scene names, loads one by
 * index and creates the level's GUI, music and ads controllers. The timer and finish tests use it,
 * so counters and sound checks see a real level. Sounds turns the recorded native audio ids into
 * file names so sound order can be compared as one string. Timer and Finish build on each other:
 * Finish starts a Timer, then adds an EndTimer2 wired to both controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	GUI_Controller gui;
	musicSwitcher music;
	Unityads_show ads;

	void Level(int i) {
		// Scene index n is named level((n + 7) % 8 + 1)_s0((n + 7) / 8). For example, n = 1 gives
		// level1_s01, n = 8 gives level8_s01 and n = 25 gives level1_s04.
		StandIn.Scenes = Enumerable.Range(0, 33).Select(n => $"level{(n + 7) % 8 + 1}_s0{(n + 7) / 8}").ToList();
		SceneManager.LoadScene(i);
		Frame();
		// The controllers are created after the load so they belong to the loaded level.
		gui = Make<GUI_Controller>(); music = Make<musicSwitcher>(); ads = Make<Unityads_show>();
		Make<AndroidNativeSound>(); Make<UltimateController>().enabled = false;
	}
	/// <summary>
	/// Ids with no known file become empty names in the joined string.
	/// </summary>
	static string Sounds() { return string.Join(" ", AndroidNativeAudio.Played.Select(i => AndroidNativeAudio.Files.GetValueOrDefault(i))); }
	/// <summary>
	/// The tolerance is 0.05°, and a failure shows the actual Euler angles.
	/// </summary>
	static void Turned(Quaternion want, Transform t) { Assert.True(Quaternion.Angle(want, t.rotation) < 0.05f, t.eulerAngles.ToString()); }

	/// <summary>
	/// The pickup is checked twice. An Untagged entry changes nothing. The default Tagged() entry
	/// destroys the pickup, adds exactly one to its counter and text, shows its effect and plays
	/// the given sound.
	/// </summary>
	void Pickup<T>(Func<T, GameObject> effect, Func<int> count, Func<Text> text, string sound) where T : MonoBehaviour {
		Level(1);
		var p = Make<T>();
		effect(p).SetActive(false);
		Frame();
		p.SendMessage("OnTriggerEnter", Tagged("Untagged"));
		Frame();
		Assert.True(p);
		Assert.Equal(0, count());
		p.SendMessage("OnTriggerEnter", Tagged());
		Frame();
		Assert.False(p);
		Assert.Equal(1, count());
		Assert.Equal("1", text().text);
		Assert.True(effect(p).activeSelf);
		Assert.Equal(sound, Sounds());
	}
	[Fact]
	public void C1_GemCounterPickupAddsToScore() { Pickup<GemCounter>(p => p.effectGem, () => GUI_Controller.score, () => gui.DisplayCounter, "Item_Pickup.wav"); }
	[Fact]
	public void C2_FlowersCounterPickupAddsToFlowers() { Pickup<FlowersCounter>(p => p.effectGem, () => GUI_Controller.scoreFlowers, () => gui.DisplayCounterFlowers, "Item_Pickup.wav"); }
	[Fact]
	public void C3_MushroomsCounterPickupAddsToMushrooms() { Pickup<MushroomsCounter>(p => p.effectGem, () => GUI_Controller.scoreMushrooms, () => gui.DisplayCounterMushrooms, "Item_Pickup_Cemetery.wav"); }

	dynamiteScript Dynamite(string name, out CameraRelativeControl player) {
		var d = Make<dynamiteScript>(name);
		// StandIn.Fill supplies the referenced player, which then gets the AudioSource and
		// CharacterController it uses.
		player = StandIn.Fill(d._CRCdyna);
		player._musicSwitcherWalk.gameObject.AddComponent<AudioSource>();
		StandIn.Fill(d.musicSwitcherDyna);
		player.gameObject.AddComponent<CharacterController>();
		d.infoGraf.SetActive(false);
		// The count is saved before the first frame so the pickup adds to 2.
		PlayerPrefs.SetInt("Dynamite_Count", 2);
		Frame();
		player.moveForward = true;
		return d;
	}
	[Fact]
	public void C4_DynamitePickupCountsAndFades() {
		var d = Dynamite("dynamite_1", out var player);
		d.SendMessage("OnTriggerEnter", Tagged());
		// Collecting adds one (2 to 3), saves the object's name in Destroyed_Goldbars, plays the
		// dynamite clip and stops the player.
		Assert.Equal(3, PlayerPrefs.GetInt("Dynamite_Count"));
		Assert.Equal(new[] { "dynamite_1" }, PlayerPrefsX.GetStringArray("Destroyed_Goldbars"));
		Assert.Equal(new[] { d.musicSwitcherDyna.clipDynamiteSound }, d.musicSwitcherDyna.audioSourceVoices.played);
		Assert.False(player.moveForward);
		Assert.False(d.dynamiteObj.activeSelf || d.particleObj.activeSelf || d.boxColl.enabled);
		Assert.True(d.infoGraf.activeSelf);
		StandIn.Seconds(0.4f);
		// The notice stays fully visible at 0.4 s, fades out by 2.2 s and is then hidden. The
		// object itself goes 0.4 s later.
		Assert.Equal(1f, d.canvasDyna.alpha);
		StandIn.Seconds(1.8f);
		Assert.True(d.canvasDyna.alpha <= 0);
		Assert.False(d.infoGraf.activeSelf);
		Assert.True(d);
		StandIn.Seconds(0.4f);
		Assert.False(d);
	}
	[Fact]
	public void C4_DynamiteIgnoresOthersAndKeepsTheTutorialNotice() {
		// The tutorial-named dynamite ignores an Enemy entry and, once collected, keeps its notice
		// at full alpha instead of fading.
		var d = Dynamite("dinamyte_Level_Tutorial", out var player);
		d.SendMessage("OnTriggerEnter", Tagged("Enemy"));
		Assert.Equal(2, PlayerPrefs.GetInt("Dynamite_Count"));
		Assert.True(player.moveForward && d.boxColl.enabled);
		d.SendMessage("OnTriggerEnter", Tagged());
		StandIn.Seconds(2.4f);
		Assert.Equal(1f, d.canvasDyna.alpha);
		Assert.True(d.infoGraf.activeSelf);
	}

	[Fact]
	public void C5_DestroyGoldbarsRemovesTheSavedPickups() {
		PlayerPrefsX.SetStringArray("Destroyed_Goldbars", new[] { "bar1", "gone" });
		GameObject bar1 = new GameObject("bar1"), bar2 = new GameObject("bar2");
		var d = Make<destroyGoldbars>();
		Frame();
		// Only saved names that match an object are destroyed; "gone" has none and stays in the
		// list.
		Assert.False(bar1);
		Assert.True(bar2);
		Assert.Equal(new[] { "bar1", "gone" }, d.namesOfDestroyedObjects);
		d.namesOfDestroyedObjects.Add("bar2");
		// Adding to the list does not save it; UpdateArray writes it back.
		Assert.Equal(2, PlayerPrefsX.GetStringArray("Destroyed_Goldbars").Length);
		d.UpdateArray();
		Assert.Equal(new[] { "bar1", "gone", "bar2" }, PlayerPrefsX.GetStringArray("Destroyed_Goldbars"));
	}

	timer Timer(int level, int points) {
		Level(level);
		var t = Make<timer>();
		t.startPointsNumber = points;
		// With one point per slowdown step, each 0.02 s frame takes one point in these tests.
		t.pointSlowerNumber = 1;
		t.arrowsDownEffect.SetActive(false);
		ads.gui_zeropoints.SetActive(false);
		StandIn.Frames(3, .02f);
		return t;
	}
	[Fact]
	public void C6_TimerCountsDownFromTheStartLine() {
		// This flag doubles the start points, so 30 shows as 60.
		PlayerPrefs.SetInt("RCONF_MORETIMEx2", 1);
		var t = Timer(1, 30);
		Assert.Equal("60", t.DisplayTimerPoints.text);
		t.SendMessage("OnTriggerEnter", Tagged());
		Assert.False(t.boxCollStart.enabled || t.StartTexture.activeSelf);
		Assert.True(t.effectObj.activeSelf);
		StandIn.Frames(29, .02f);
		// 29 frames take the display from 60 to 31. Below half, the arrows effect is set again
		// each frame, even after being switched off.
		Assert.Equal("31", t.DisplayTimerPoints.text);
		Assert.True(t.arrowsDownEffect.activeSelf);
		t.arrowsDownEffect.SetActive(false);
		StandIn.Frames(1, .02f);
		Assert.True(t.arrowsDownEffect.activeSelf);
		gui.Pause_Game();
		StandIn.Seconds(1);
		// A full paused second moves the display only to 30.
		Assert.Equal("30", t.DisplayTimerPoints.text);
		gui.UnPause_Game();
		StandIn.Frames(1, .1f);
		Assert.Equal("Start_Timer.wav Half_Points.wav", Sounds());
		StandIn.Frames(1, .1f);
		Assert.EndsWith("End_Points.wav", Sounds());
		StandIn.Frames(4, .1f);
		// The points reach 0 one frame before the zero-points GUI appears; the music is stopped
		// then.
		Assert.Equal(0, t.timePoints2);
		Assert.False(ads.gui_zeropoints.activeSelf);
		StandIn.Frames(1, .02f);
		Assert.True(ads.gui_zeropoints.activeSelf);
		Assert.False(music.audioSourceVoices.enabled || music.audioSourceMusic.activeSelf);
		Assert.Equal("Start_Timer.wav Half_Points.wav End_Points.wav Game_Over.wav", Sounds());
	}
	[Fact]
	public void C6_TimerStartLineRulesAndCemeterySounds() {
		var t = Timer(25, 2);
		// An Enemy entry neither starts the timer nor turns off the start collider.
		t.SendMessage("OnTriggerEnter", Tagged("Enemy"));
		StandIn.Frames(3, .02f);
		Assert.True(t.boxCollStart.enabled);
		Assert.Equal(1, t.timePoints2);
		t.SendMessage("OnTriggerEnter", Tagged());
		StandIn.Frames(5, .02f);
		Assert.Equal("0", t.DisplayTimerPoints.text);
		// Level 25 uses the cemetery start and game-over clips.
		Assert.Equal("Start_Timer_Cemetery.wav Half_Points.wav End_Points.wav Game_Over_Cemetery.wav", Sounds());
	}

	EndTimer2 Finish(int level, int points) {
		// One extra point means the single 0.02 s frame after starting leaves exactly `points`.
		var t = Timer(level, points + 1);
		var e = new GameObject("EndTimer2").AddComponent<EndTimer2>();
		e.script = gui;
		e.script2 = t;
		StandIn.Fill(e);
		foreach (var g in new[] { e.Popup_EndLab, e.starLeft, e.starMiddle, e.starRight }) g.SetActive(false);
		Frame();
		// The static pickup counters are set before finishing so the level end can bank one kind
		// of them.
		GUI_Controller.score = 4; GUI_Controller.scoreFlowers = 3; GUI_Controller.scoreMushrooms = 2;
		t.SendMessage("OnTriggerEnter", Tagged());
		StandIn.Frames(1, .02f);
		e.SendMessage("OnTriggerEnter", Tagged());
		return e;
	}
	static int Stars(EndTimer2 e) { return new[] { e.starLeft, e.starMiddle, e.starRight }.Count(g => g.activeSelf); }
	[Fact]
	public void C7_EndTimer2BanksTheLevelAndShowsStars() {
		PlayerPrefs.SetInt("SaveTotalScore", 10);
		PlayerPrefs.SetInt("SumPoints", 1000);
		// Index 8 is level8_s01. It banks the 4 gems (10 to 14), saves mushrooms but not flowers,
		// and adds 490 to SumPoints (1000 to 1490), which is reported to the leaderboard.
		var e = Finish(8, 490);
		Assert.False(e.script2.enabled || e.jostickObj.activeSelf || e.onscreenGui.activeSelf);
		Assert.True(e.Popup_EndLab.activeSelf);
		Assert.Equal(14, PlayerPrefs.GetInt("SaveTotalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("SaveTotalScoreMushrooms"));
		Assert.False(PlayerPrefs.HasKey("SaveTotalScoreFlowers"));
		Assert.Equal(new[] { "+4", "8", "490", "1490" }, new[] { e.earnedCoinsText, e.numberLvl, e.timeEndLab, e.sumPoints }.Select(x => x.text));
		Assert.Equal(1490, PlayerPrefs.GetInt("SumPoints"));
		Assert.Equal("l8s01finished", PlayerPrefs.GetString("Level8_S01_finished"));
		Assert.Equal(new KeyValuePair<string, long>("leaderboard_sum_points", 1490), Social.ReportedScores.Single());
		Assert.EndsWith("End_Level.wav", Sounds());
		StandIn.Seconds(0.6f, .05f);
		// Stars appear one by one with a camera shake; 490 points on this level earns 2.
		Assert.Equal(1, Stars(e));
		Assert.True(e.camQuake.enabled);
		StandIn.Seconds(1f, .05f);
		Assert.Equal(2, Stars(e));
		Assert.False(e.camQuake.enabled);
	}
	[Fact]
	public void C7_EndTimer2LevelBandsAndPickupKinds() {
		// The pickup kind banked depends on the level. Level 3 banks flowers (+3), level 25
		// mushrooms (+2) and level 17 gems (+4). The star bands differ as well: 250 gives 3 stars,
		// 60 gives 1 and -1 gives none.
		var e = Finish(3, 250);
		StandIn.Seconds(1.5f, .05f);
		Assert.Equal(3, Stars(e));
		Assert.Equal(3, PlayerPrefs.GetInt("SaveTotalScoreFlowers"));
		Assert.Equal("+3", e.earnedCoinsText.text);
		e = Finish(25, 60);
		StandIn.Seconds(1.5f, .05f);
		Assert.Equal(1, Stars(e));
		Assert.Equal(new[] { "+2", "1" }, new[] { e.earnedCoinsText.text, e.numberLvl.text });
		e = Finish(17, -1);
		StandIn.Seconds(1.5f, .05f);
		Assert.Equal(0, Stars(e));
		Assert.Equal(new[] { "+4", "1" }, new[] { e.earnedCoinsText.text, e.numberLvl.text });
	}

	[Fact]
	public void C8_Gold1000endShowsThePopupOnce() {
		// Each call creates a fresh Gold1000end with its popup hidden, then runs one frame.
		GameObject Popup() {
			var g = Make<Gold1000end>();
			g.popup_1000gold.SetActive(false);
			Frame();
			return g.popup_1000gold;
		}
		Assert.False(Popup().activeSelf);
		PlayerPrefs.SetInt("1000GoldEndGame", 1);
		Assert.True(Popup().activeSelf);
		Assert.Equal("egc", PlayerPrefs.GetString("1000GoldEndGame_Collected"));
		// The popup shows only while 1000GoldEndGame is set and the collected key is not yet
		// saved.
		Assert.False(Popup().activeSelf);
	}

	[Fact]
	public void C9_IceGroundOnShowsIceInTurn() {
		var ice = Make<iceGroundOn>();
		var all = new[] { ice.ice1, ice.ice2, ice.ice3, ice.ice4, ice.ice5 };
		foreach (var g in all) g.SetActive(false);
		StandIn.Frame(.25f);
		int[] at = { 6, 7, 8, 12, 16 };	// quarter seconds after Start: 1.5, 1.75, 2, 3, 4
		for (int q = 1; q <= 17; q++) {
			StandIn.Frame(.25f);
			Assert.Equal(at.Select(a => a <= q), all.Select(g => g.activeSelf));
		}
	}

	[Fact]
	public void C10_ZapadniaGoesDownAndBackUp() {
		var z = Make<zapadnia>();
		z.transform.position = new Vector3(3, 5, 7);
		// Each half second moves y by 0.25, down to -1 and back to 0, in a 4 s cycle. y starts
		// from 0, not from the object's 5, and x and z are kept.
		foreach (float y in new[] { -.25f, -.5f, -.75f, -1, -.75f, -.5f, -.25f, 0, -.25f }) {
			StandIn.Frame(.5f);
			Near(new Vector3(3, y, 7), z.transform.position);
		}
	}

	[Fact]
	public void C11_AlarmLightPulses() {
		var a = Make<alarmLight>();
		a.valueAlarm = 3;
		// Intensity climbs by 1.5 per half second to 2 × valueAlarm = 6 and back.
		foreach (float i in new[] { 1.5f, 3, 4.5f, 6, 4.5f, 3, 1.5f, 0, 1.5f }) {
			StandIn.Frame(.5f);
			Assert.Equal(i, a.spotAlarm.intensity, 3);
		}
	}

	[Fact]
	public void C12_LightFlickerFlipsEveryTime() {
		var f = Make<WFX_LightFlicker>();
		f.time = .5f;
		var light = f.GetComponent<Light>();
		// With time 0.5 the light toggles every two 0.25 s frames.
		foreach (bool on in new[] { false, false, true, true, false, false, true }) {
			StandIn.Frame(.25f);
			Assert.Equal(on, light.enabled);
		}
	}

	[Fact]
	public void C13_MovePlayBobs() {
		var m = Make<movePlay>();
		m.transform.position = new Vector3(3, 5, 7);
		// The object bobs between y 0 and 1 at one unit per second, again ignoring its starting y.
		foreach (float y in new[] { .5f, 1, .5f, 0, .5f }) {
			StandIn.Frame(.5f);
			Near(new Vector3(3, y, 7), m.transform.position);
		}
	}

	[Fact]
	public void C14_RotatorsSpinAtTheirRatesAndAxes() {
		Quaternion tilt = Quaternion.Euler(90, 0, 0);
		var r = Make<RotateScript>();
		var c = Make<rotateCharacter>();
		var w = Make<rotateWrench>();
		var g = Make<rotateGuns>();
		foreach (var t in new[] { r.transform, c.transform, w.transform, g.gunObj.transform }) t.rotation = tilt;
		StandIn.Seconds(2);
		// Pre-multiplied rotations turn about world y and post-multiplied ones about local y. The
		// rates are 5 rad/s for RotateScript, 20°/s for rotateCharacter and rotateWrench, and
		// 25°/s for the guns.
		Turned(Quaternion.Euler(0, 10 * Mathf.Rad2Deg, 0) * tilt, r.transform);
		Turned(Quaternion.Euler(0, 40, 0) * tilt, c.transform);
		Turned(tilt * Quaternion.Euler(0, 40, 0), w.transform);
		Turned(tilt * Quaternion.Euler(0, 50, 0), g.gunObj.transform);
	}

	[Fact]
	public void C15_MoveMenuMazeWalksAndTurnsAtTheEnds() {
		var m = Make<moveMenuMaze>();
		m.targetLeft.position = new Vector3(-10, 0, 0);
		m.targetRight.position = new Vector3(10, 0, 0);
		m.target = m.targetLeft;
		m.speed = 2;
		StandIn.Seconds(1);
		// At speed 2, one second moves the object 2 units toward the left target, which it faces.
		Near(new Vector3(-2, 0, 0), m.transform.position);
		Near(Vector3.left, m.transform.forward);
		foreach (var tag in new[] { "MoveRightTarget", "Untagged", "MoveLeftTarget" }) {
			m.SendMessage("OnTriggerEnter", Tagged(tag));
			// MoveRightTarget sends it left and MoveLeftTarget sends it right; Untagged keeps the
			// current target.
			Assert.Same(tag == "MoveLeftTarget" ? m.targetRight : m.targetLeft, m.target);
		}
		StandIn.Seconds(1);
		Near(Vector3.zero, m.transform.position);
		Near(Vector3.right, m.transform.forward);
	}

	[Fact]
	public void C16_MoveObjectSwipeFollowsANewTouch() {
		var m = Make<moveObjectSwipe>();
		m.transform.position = new Vector3(1, 2, 3);
		Frame();
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(500, 40) });
		Frame();
		Near(new Vector3(1, 2, 3), m.transform.position);
		Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(300, 40) });
		Frame();
		// A Moved touch is ignored, while a Began touch sets x to the raw pixel x of 300.
		Near(new Vector3(300, 2, 3), m.transform.position);
	}

	[Fact]
	public void C17_MenuAnimationsStartOnce() {
		T With<T, A>() where T : MonoBehaviour where A : Component {
			var t = Make<T>();
			t.gameObject.AddComponent<A>();
			return t;
		}
		var elephant = With<elephantMenuMove, Animator>();
		var owl = With<owlMenuMove, Animator>();
		var vault = With<vaulttest, Animator>();
		var enemy = With<animEnemyMenu, Animation>();
		// Over five frames each animation is started only once.
		Frame(5);
		Assert.Equal(new[] { "_Run_" }, elephant.GetComponent<Animator>().history);
		Assert.Equal(new[] { "fly" }, owl.GetComponent<Animator>().history);
		Assert.Equal(new[] { "Take 001" }, vault.GetComponent<Animator>().history);
		Assert.Equal(new[] { "idleStandAiming" }, enemy.GetComponent<Animation>().history);
	}

	[Fact]
	public void C18_AnimDoorVaultOpensAndMakesATrigger() {
		var v = Make<animDoorVault>();
		Frame();
		Assert.Equal("Take 001", v.vaultDoor.playing);
		// Starting the vault door plays its clip and turns its box collider into a trigger.
		Assert.True(v.boxCollDoor.isTrigger);
	}
}
