/*
 * Runs the game's story scripts through scripted scenes and checks which objects switch on or off,
 * which saved keys appear and which achievements get reported. The scripts covered are cutscene
 * triggers, level end, helicopter landing, zone switches, tutorial steps, gold tutorials, text
 * typers, achievement zones, pointer helpers and character choice. Each test builds its
 * components, switches off the objects it expects the code to turn on, and runs a frame so Awake
 * and Start run. It then fires triggers or advances time with StandIn.Seconds. Timed events are
 * bracketed by a check just before and another just after.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StoryTests : Rig {
	/// <summary>
	/// Adds a Terrain to the scene and gives the runner an Animation and an AudioSource before
	/// passing it to F. The test later looks for runSoundArthur in that AudioSource's played list.
	/// </summary>
	static arthurRun Arthur(arthurRun run) {
		new GameObject("T").AddComponent<Terrain>();
		run.gameObject.AddComponent<Animation>();
		run.gameObject.AddComponent<AudioSource>();
		return F(run);
	}
	/// <summary>
	/// Deactivates each given object, so a later activeSelf of true can only come from the code
	/// under test.
	/// </summary>
	static void Off(params GameObject[] gs) { foreach (var g in gs) g.SetActive(false); }

	[Fact]
	public void E1_CutscenesShowArthurAndResumePlay() {
		var c3 = M<trigger_cutscenes_lvl3>();
		var run = Arthur(c3._arthurRun);
		var c5 = M<trigger_cutscenes_lvl5>();
		Off(c3.arthurObj, c3.arthurInfo, c5.cameraStart, c5.lvl5_infospeech, c5.pathCamera);
		Frame();
		// The Untagged entry comes before the default tag, so the checks that follow also cover a
		// collider with the wrong tag.
		Enter(c3, "Untagged");
		Enter(c3);
		Enter(c5);
		Assert.True(c3.arthurObj.activeSelf && c5.cameraStart.activeSelf);
		Assert.False(c3.onscrGUI.activeSelf || c5.onscrGUI.activeSelf || c5.cameraPlayer.activeSelf || PlayerPrefs.HasKey("Start_Cutscene_lvl3"));
		// At 2.05 s the info panels are on and both cutscene keys are saved. Just before this step
		// the panels were off and the lvl3 key was absent.
		StandIn.Seconds(2.05f);
		Assert.True(c3.arthurInfo.activeSelf && c5.lvl5_infospeech.activeSelf);
		Assert.True(PlayerPrefs.HasKey("Start_Cutscene_lvl3") && PlayerPrefs.HasKey("Start_Cutscene_lvl5"));
		c3.ContArthur();
		Assert.True(c3.onscrGUI.activeSelf && run.startRunArthur);
		Assert.Contains(run.runSoundArthur, run.GetComponent<AudioSource>().played);
		// 8.5 s after ContArthur the Arthur object still exists; by 8.7 s it has been destroyed.
		StandIn.Seconds(8.5f);
		Assert.True(c3.arthurObj);
		StandIn.Seconds(0.2f);
		Assert.False(c3.arthurObj);
		// After EndOfBossSpeech and one frame, the player camera and GUI are back. The lvl5
		// trigger component is destroyed too, which its bool conversion reports as false.
		c5.EndOfBossSpeech();
		Frame();
		Assert.True(c5.onscrGUI.activeSelf && c5.cameraPlayer.activeSelf && c5.pathCamera.activeSelf && c5.typewriteLocation.activeSelf);
		Assert.False(c5.cameraStart.activeSelf || c5);
	}

	[Fact]
	public void E2_FirstLevelEndLoadsTheNextLevel() {
		// The scene list puts level1 at index 2, the value loadedLevel must show once the loading
		// screen's load has finished.
		StandIn.Scenes = new List<string> { "menu", "level0", "level1" };
		var t = M<trigger_firstLevel>();
		var gui = F(t._GUIscript2_nlvl);
		t._GPautentication0.gameObject.SetActive(true);
		var steps = t._audioFootsteps3;
		steps.gameObject.AddComponent<AudioSource>();
		steps.gameObject.SetActive(true);
		Frame();
		// The footsteps are started before the trigger, so the test can see the level end stop
		// them.
		steps.AudioFootsteps();
		Enter(t);
		Assert.Equal("hscorel0", PlayerPrefs.GetString("0HScoreStringLevel0"));
		Assert.True(Reported("achievement_first_level_completed"));
		Assert.False(steps.GetComponent<AudioSource>().isPlaying);
		Assert.True(gui.LoadingScreen.activeSelf);
		// Ten frames give the load behind the loading screen room to finish.
		Frame(10);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void E3_HeliLandingHandsControlToThePlayer() {
		var h = M<trigger_player_heli>();
		Off(h.PlayerObject, h.PlayerObjectCamera, h.blobShad, h.TutorialFirstInfo, h.OnScrGui);
		Frame();
		// The player's listener is off until landing. A Player-tagged entry does nothing, and only
		// the AHeli tag swaps the helicopter for the player.
		Assert.False(h.audioListenerPlayer.enabled);
		Enter(h);
		Assert.False(h.PlayerObject.activeSelf);
		Enter(h, "AHeli");
		Assert.True(h.audioListenerPlayer.enabled && h.PlayerObject.activeSelf && h.PlayerObjectCamera.activeSelf && h.blobShad.activeSelf && h.TutorialFirstInfo.activeSelf && h.OnScrGui.activeSelf);
		Assert.False(h.HeliPlayerObject.activeSelf);
		// 12.4 s and then 0.2 s more bracket the destruction of AHObject.
		StandIn.Seconds(12.4f);
		Assert.True(h.AHObject);
		StandIn.Seconds(0.2f);
		Assert.False(h.AHObject);
	}

	[Fact]
	public void E4_ZonesSwitchTheirObjects() {
		var m = M<turnArkhanMountain>();
		// Keeps the played list so the test can count Siren plays.
		var siren = m.gameObject.AddComponent<AudioSource>().played;
		var g = M<turnOffGodRay>();
		var p = M<turnOnParticle>();
		Off(m.arkhanMountain, p.particleObject);
		Frame();
		// Untagged entries leave every zone as it was.
		Enter(m, "Untagged");
		Enter(g, "Untagged");
		Enter(p, "Untagged");
		Assert.False(m.arkhanMountain.activeSelf || p.particleObject.activeSelf);
		Assert.True(g.godsRays.activeSelf);
		Enter(m);
		Enter(g);
		Enter(p);
		Assert.True(m.arkhanMountain.activeSelf && p.particleObject.activeSelf);
		Assert.False(g.godsRays.activeSelf);
		// Siren plays once on entry and again by 2.05 s, so the count goes from 1 to 2. The
		// mountain component is destroyed between 8.15 s and 8.35 s.
		Assert.Equal(new[] { m.Siren }, siren);
		StandIn.Seconds(2.05f);
		Assert.Equal(2, siren.Count);
		StandIn.Seconds(6.1f);
		Assert.True(m);
		StandIn.Seconds(0.2f);
		Assert.False(m);
	}

	[Fact]
	public void E5_TutorialDoneStartsNormalPlay() {
		// With Tutorial_Done saved, Start alone brings up the normal GUI and player and turns off
		// the asserted tutorial objects. The gold, congrats and enemy zoom triggers stay on.
		PlayerPrefs.SetString("Tutorial_Done", "TD");
		var t = M<tutorial_switcher>();
		Off(t.OnScreenGUI2, t.button_arrows_good, t.GUI_timer, t.GUI_gold, t.GUI_healthbar, t.tutorial_player, t.tutorial_playercamera, t.tutorial_player_blob);
		Frame();
		Assert.True(t.OnScreenGUI2.activeSelf && t.button_arrows_good.activeSelf && t.GUI_timer.activeSelf && t.GUI_gold.activeSelf && t.GUI_healthbar.activeSelf);
		Assert.True(t.tutorial_player.activeSelf && t.tutorial_playercamera.activeSelf && t.tutorial_player_blob.activeSelf);
		Assert.False(t.typingScreen.activeSelf || t.tutorial_gold_campath.activeSelf || t.button_arrows_tutorial.activeSelf || t.first_infographic.activeSelf);
		Assert.False(t.trigger_tutorial.activeSelf || t.trigger_tutorial2.activeSelf || t.trigger_tutorial_ATTACK.activeSelf || t.trigger_tutorial_ATTACK2.activeSelf);
		Assert.False(t.tutorial_AH.activeSelf || t.heliCutSceneCam.activeSelf);
		Assert.True(t.trigger_gold_movie.activeSelf && t.trigger_congrats_info.activeSelf && t.enemy_zoom_cam.activeSelf);
	}

	[Fact]
	public void E6_TutorialStepsHintStopPauseAndFinish() {
		var p = Player();
		var t1 = M<tutorial_trigger>();
		var t2 = M<tutorial_trigger2>();
		var at = M<tutorial_trigger_ATTACK>();
		var at2 = M<tutorial_trigger_ATTACK2>();
		// One player goes into each trigger's field, so the first step can clear its moveForward.
		t1._CRC4 = t2._CRC42 = at._CRC6 = at2._CRC6 = p;
		Off(t1.tutorial_graphics, t2.tutorial_graphics2, t2.tutorial_graphics_stop2, at.tutorial_graphic_attack, at.tutorial_tulsgorn_celownik, at2.tutorial_graphic_attack2);
		Frame();
		// Touching the arrows before the first step shows no hint. After the exit, the same call
		// shows the hint and stop graphics and turns its own object off.
		t2.TouchedTurnArrowsBefore();
		t2.TouchedTurnArrows();
		Assert.False(t2.tutorial_graphics2.activeSelf);
		p.moveForward = true;
		// Sends OnTriggerExit directly with a Player-tagged collider, as leaving the zone would.
		t1.SendMessage("OnTriggerExit", Tagged("Player"));
		Frame();
		Assert.True(t1.tutorial_graphics.activeSelf && PlayerPrefs.HasKey("Tutorial_Done") && t1 == null);
		Assert.False(p.moveForward);
		t2.TouchedTurnArrows();
		Assert.True(t2.tutorial_graphics2.activeSelf && t2.tutorial_graphics_stop2.activeSelf);
		Assert.False(t2.gameObject.activeSelf);
		Enter(at);
		Assert.True(at.tutorial_graphic_attack.activeSelf && at.tutorial_tulsgorn_celownik.activeSelf);
		// The attack tutorial pauses with timeScale 0. UnpauseAfterTutAttack restores it to 1 and
		// removes the trigger and the tutorial_tulsgorn_celownik object.
		Assert.Equal(0, Time.timeScale);
		Frame();
		at.UnpauseAfterTutAttack();
		Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(at || at.tutorial_tulsgorn_celownik);
		Enter(at2);
		Frame();
		Assert.True(at2.tutorial_graphic_attack2.activeSelf && PlayerPrefs.HasKey("GetCloseToEnemy_infograf") && at2 == null);
	}

	[Fact]
	public void E7_GoldTutorialsAndTheSecretAchievement() {
		var p = Player();
		var g = M<tutorial_trigger_gold>();
		var h = M<tutorial_trigger_gold_hidden>();
		var c = M<tutorial_trigger_congratulations_gold>();
		g._CRC4 = h._CRC4 = c._CRCcongrats = p;
		Off(g.tutorial_gold, g.tutorial_gold_campath, g.tutorial_gold_INFO, h.tutorial_gold_campath, h.StoryTextUI, c.tutorial_infograph_congrats);
		// The zoom starts disabled, so the hidden-gold trigger can be seen turning it on and later
		// off.
		h.CamF_zoom_old.enabled = false;
		c._GPautentication1.gameObject.SetActive(true);
		Frame();
		Enter(g);
		Enter(h);
		Assert.True(g.tutorial_gold.activeSelf && g.tutorial_gold_campath.activeSelf && h.tutorial_gold_campath.activeSelf && h.StoryTextUI.activeSelf && h.CamF_zoom_old.enabled);
		Assert.False(g.OnScreenGUI2.activeSelf || h._EnemySightArkhan.enabled);
		// At 4.55 s the gold trigger has brought back OnScreenGUI2 and its info. By 10.25 s the
		// hidden-gold sequence has restored the enemy sight, hidden the story text, disabled the
		// zoom, removed itself and saved Gold_Movie as GM.
		StandIn.Seconds(4.55f);
		Assert.True(g.OnScreenGUI2.activeSelf && g.tutorial_gold_INFO.activeSelf);
		StandIn.Seconds(5.7f);
		Assert.True(h._EnemySightArkhan.enabled && h.OnScreenGUI2.activeSelf);
		Assert.False(h.StoryTextUI.activeSelf || h.CamF_zoom_old.enabled || h);
		Assert.Equal("GM", PlayerPrefs.GetString("Gold_Movie"));
		// The Untagged entry reports nothing; only the Player entry unlocks the secret
		// achievement.
		Enter(c, "Untagged");
		Assert.Empty(Social.ReportedProgress);
		Enter(c);
		Frame();
		Assert.True(c.tutorial_infograph_congrats.activeSelf && PlayerPrefs.HasKey("Congrats_HiddenGold") && c == null);
		Assert.True(Reported("achievement_secret1_unlocked"));
	}

	[Fact]
	public void E8_TextTypersTypeThenHandOverAndFade() {
		// The typers begin from their full texts, "Hi!" and "Abc", and are cut to one letter on
		// Start.
		var t = M<TextTyper>();
		var text = t.gameObject.AddComponent<Text>();
		text.text = "Hi!";
		var sound = t.gameObject.AddComponent<AudioSource>();
		var loc = M<textTyperLocations>();
		var lt = loc.gameObject.AddComponent<Text>();
		lt.text = "Abc";
		Off(t.cameraPlayera);
		Frame();
		Assert.Equal("H", text.text);
		Assert.Equal("A", lt.text);
		Assert.Contains(sound.clip, new[] { t.typeSound1, t.typeSound2 });
		Assert.False(t.helicopter.activeSelf || t.soundcontroller.activeSelf);
		Assert.True(t.cameraPlayera.activeSelf);
		// At 0.5 s the typer shows two letters while the location text is already whole. At 0.9 s
		// the third letter brings the sound plays to three, matching the three letters.
		StandIn.Seconds(0.5f);
		Assert.Equal("Hi", text.text);
		Assert.Equal("Abc", lt.text);
		StandIn.Seconds(0.4f);
		Assert.Equal("Hi!", text.text);
		Assert.Equal(3, sound.played.Count);
		// At 1.3 s the typer hands over to the helicopter and sound controller and turns off its
		// camera and listener. At 3.8 s the typing screen is off and the location typer is gone.
		StandIn.Seconds(0.4f);
		Assert.True(t.helicopter.activeSelf && t.soundcontroller.activeSelf);
		Assert.False(t.cameraPlayera.activeSelf || t.audiolistenerTyper.enabled);
		Assert.True(t.typingScreen.activeSelf && loc);
		StandIn.Seconds(2.5f);
		Assert.False(t.typingScreen.activeSelf || loc);
	}

	[Fact]
	public void E9_AchievementZonesReportOnce() {
		var gp = Play();
		Frame();
		// Each key names a trigger object and each value is the achievement it should report. The
		// plain achievementTrig name maps to null because it reports nothing.
		var ids = new Dictionary<string, string> {
			["achievementTrig_love"] = "achievement_love_dynamites", ["achievementTrig_mechanic"] = "achievement_mechanic",
			["achievementTrig_mines"] = "achievement_mines", ["achievementTrig_gotTime"] = "achievement_got_time",
			["achievementTrig_secret2"] = "achievement_secret2", ["achievementTrig"] = null };
		foreach (var id in ids) {
			var a = Make<achievementsTrigger>(id.Key);
			a._GPautentication_ach = gp;
			Enter(a, "Untagged");
			// Entering twice with Player checks the once-only rule: five reporting triggers give
			// exactly five entries.
			Enter(a);
			Enter(a);
		}
		Assert.Equal(5, Social.ReportedProgress.Count);
		foreach (var id in ids.Values) if (id != null) Assert.True(Reported(id));
	}

	/// <summary>
	/// Sends a pointer-down event straight to the object's handlers, as a touch would.
	/// </summary>
	static void Press(Component c) { ExecuteEvents.Execute(c.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler); }

	[Fact]
	public void E10_PointerListenerRetiresTheHelpers() {
		StandIn.Scenes = new List<string> { "menu", "level1" };
		Application.LoadLevel(1);
		Frame();
		// The two listeners share a type and differ only in object name, and the checks show each
		// name gets its own behavior.
		var joy = M<PointerListener>("UltimateJoystick");
		var close = M<PointerListener>("Helper_finger_buttonclose");
		Off(joy.tutorialMove);
		Frame();
		Assert.True(joy.tutorialMove.activeSelf);
		Press(close);
		Frame();
		// Pressing close destroys its helper and saves Helper_Characters_Slide, but leaves the
		// move tutorial showing.
		Assert.False(close.helperToDestroy);
		Assert.True(PlayerPrefs.HasKey("Helper_Characters_Slide") && joy.tutorialMove.activeSelf);
		Press(joy);
		Assert.False(joy.tutorialMove.activeSelf || joy.enabled);
		Assert.True(PlayerPrefs.HasKey("Tutorial_Move"));
		// After a reload with Tutorial_Move saved, a new joystick listener keeps the tutorial
		// hidden and disables itself.
		Application.LoadLevel(1);
		Frame();
		joy = M<PointerListener>("UltimateJoystick");
		Off(joy.tutorialMove);
		Frame();
		Assert.False(joy.tutorialMove.activeSelf || joy.enabled);
	}

	[Fact]
	public void E11_HelperFingerShowsUntilDismissed() {
		var h = M<helperCharacterSlide>();
		Off(h.helperFingerCharacterSlide);
		var close = M<PointerListener>("Helper_finger_buttonclose");
		close.helperToDestroy = h.helperFingerCharacterSlide;
		Frame();
		Assert.True(h.helperFingerCharacterSlide.activeSelf);
		Press(close);
		Frame();
		// Once dismissed, the finger is destroyed, and a new helperCharacterSlide no longer shows
		// its own finger.
		Assert.False(h.helperFingerCharacterSlide);
		h = M<helperCharacterSlide>();
		Off(h.helperFingerCharacterSlide);
		Frame();
		Assert.False(h.helperFingerCharacterSlide.activeSelf);
	}

	static instCharacterM3 Character() {
		var c = M<instCharacterM3>();
		c.gameObject.AddComponent<AudioSource>();
		Off(c.teleportParticle, c.character_mazer, c.character_owl);
		Frame();
		return c;
	}

	[Fact]
	public void E12_ChosenCharacterAppearsAndSpeaks() {
		// Play_Owl picks the owl. The teleport particle appears by 0.25 s and the owl by 0.8 s,
		// while the other characters and the jump button are removed. By 13.1 s an owl clip has
		// played.
		PlayerPrefs.SetString("Play_Owl", "o");
		var c = Character();
		StandIn.Seconds(0.25f);
		Assert.True(c.teleportParticle.activeSelf);
		Assert.False(c.character_owl.activeSelf);
		StandIn.Seconds(0.55f);
		Assert.True(c.character_owl.activeSelf);
		Assert.False(c.character_mazer || c.character_ghost || c.character_mazey || c.jump_button);
		StandIn.Seconds(12.3f);
		Assert.Contains(c.charAudioSource.played[0], c.clipsOwl);
	}

	[Fact]
	public void E_SavedKeysAndDefaultsSkipSeenSteps() {
		// With every listed key saved, the cutscene and attack triggers remove themselves within
		// two frames. The helpers start already finished, and the typer keeps its full text.
		foreach (var k in new[] { "Start_Cutscene_lvl3", "Start_Cutscene_lvl4", "Start_Cutscene_lvl5", "GetCloseToEnemy_infograf", "Gold_Movie", "Congrats_HiddenGold", "Enemy_Zoom", "Tutorial_Done" }) PlayerPrefs.SetString(k, "x");
		var c3 = M<trigger_cutscenes_lvl3>();
		var c4 = M<trigger_cutscenes_lvl4>();
		var c5 = M<trigger_cutscenes_lvl5>();
		var at2 = M<tutorial_trigger_ATTACK2>();
		var sw = M<tutorial_switcher>();
		var typer = M<TextTyper>();
		typer.gameObject.AddComponent<Text>().text = "Hi";
		var heli = M<trigger_player_heli>();
		Off(c5.typewriteLocation);
		Frame(2);
		Assert.False(c3 || c4 || c5 || at2);
		Assert.True(c5.typewriteLocation.activeSelf && heli.audioListenerPlayer.enabled && typer.helicopter.activeSelf);
		Assert.Equal("Hi", typer.GetComponent<Text>().text);
		Assert.False(sw.trigger_gold_movie.activeSelf || sw.trigger_congrats_info.activeSelf || sw.enemy_zoom_cam.activeSelf);
		// Reset between cases makes each character choice start fresh.
		StandIn.Reset();
		// With both Fox and Mazer saved, Mazer wins and the fox is removed. The next case saves no
		// choice and still gets Mazer with the jump button.
		PlayerPrefs.SetString("Play_Fox", "f");
		PlayerPrefs.SetString("Play_Mazer", "m");
		var c = Character();
		StandIn.Seconds(0.8f);
		Assert.True(c.character_mazer.activeSelf && c.jump_button);
		Assert.False(c.character_fox);
		StandIn.Reset();
		c = Character();
		StandIn.Seconds(0.8f);
		Assert.True(c.character_mazer.activeSelf && c.jump_button);
		Assert.False(c.character_owl);
	}
}
