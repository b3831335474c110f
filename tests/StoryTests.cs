using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StoryTests : Rig {
	static arthurRun Arthur(arthurRun run) {
		new GameObject("T").AddComponent<Terrain>();
		run.gameObject.AddComponent<Animation>();
		run.gameObject.AddComponent<AudioSource>();
		return F(run);
	}
	static void Off(params GameObject[] gs) { foreach (var g in gs) g.SetActive(false); }

	[Fact]
	public void E1_CutscenesShowArthurAndResumePlay() {
		var c3 = M<trigger_cutscenes_lvl3>();
		var run = Arthur(c3._arthurRun);
		var c5 = M<trigger_cutscenes_lvl5>();
		Off(c3.arthurObj, c3.arthurInfo, c5.cameraStart, c5.lvl5_infospeech, c5.pathCamera);
		Frame();
		Enter(c3, "Untagged");
		Enter(c3);
		Enter(c5);
		Assert.True(c3.arthurObj.activeSelf && c5.cameraStart.activeSelf);
		Assert.False(c3.onscrGUI.activeSelf || c5.onscrGUI.activeSelf || c5.cameraPlayer.activeSelf || PlayerPrefs.HasKey("Start_Cutscene_lvl3"));
		StandIn.Seconds(2.05f);
		Assert.True(c3.arthurInfo.activeSelf && c5.lvl5_infospeech.activeSelf);
		Assert.True(PlayerPrefs.HasKey("Start_Cutscene_lvl3") && PlayerPrefs.HasKey("Start_Cutscene_lvl5"));
		c3.ContArthur();
		Assert.True(c3.onscrGUI.activeSelf && run.startRunArthur);
		Assert.Contains(run.runSoundArthur, run.GetComponent<AudioSource>().played);
		StandIn.Seconds(8.5f);
		Assert.True(c3.arthurObj);
		StandIn.Seconds(0.2f);
		Assert.False(c3.arthurObj);
		c5.EndOfBossSpeech();
		Frame();
		Assert.True(c5.onscrGUI.activeSelf && c5.cameraPlayer.activeSelf && c5.pathCamera.activeSelf && c5.typewriteLocation.activeSelf);
		Assert.False(c5.cameraStart.activeSelf || c5);
	}

	[Fact]
	public void E2_FirstLevelEndLoadsTheNextLevel() {
		StandIn.Scenes = new List<string> { "menu", "level0", "level1" };
		var t = M<trigger_firstLevel>();
		var gui = F(t._GUIscript2_nlvl);
		t._GPautentication0.gameObject.SetActive(true);
		var steps = t._audioFootsteps3;
		steps.gameObject.AddComponent<AudioSource>();
		steps.gameObject.SetActive(true);
		Frame();
		steps.AudioFootsteps();
		Enter(t);
		Assert.Equal("hscorel0", PlayerPrefs.GetString("0HScoreStringLevel0"));
		Assert.True(Reported("achievement_first_level_completed"));
		Assert.False(steps.GetComponent<AudioSource>().isPlaying);
		Assert.True(gui.LoadingScreen.activeSelf);
		Frame(10);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void E3_HeliLandingHandsControlToThePlayer() {
		var h = M<trigger_player_heli>();
		Off(h.PlayerObject, h.PlayerObjectCamera, h.blobShad, h.TutorialFirstInfo, h.OnScrGui);
		Frame();
		Assert.False(h.audioListenerPlayer.enabled);
		Enter(h);
		Assert.False(h.PlayerObject.activeSelf);
		Enter(h, "AHeli");
		Assert.True(h.audioListenerPlayer.enabled && h.PlayerObject.activeSelf && h.PlayerObjectCamera.activeSelf && h.blobShad.activeSelf && h.TutorialFirstInfo.activeSelf && h.OnScrGui.activeSelf);
		Assert.False(h.HeliPlayerObject.activeSelf);
		StandIn.Seconds(12.4f);
		Assert.True(h.AHObject);
		StandIn.Seconds(0.2f);
		Assert.False(h.AHObject);
	}

	[Fact]
	public void E4_ZonesSwitchTheirObjects() {
		var m = M<turnArkhanMountain>();
		var siren = m.gameObject.AddComponent<AudioSource>().played;
		var g = M<turnOffGodRay>();
		var p = M<turnOnParticle>();
		Off(m.arkhanMountain, p.particleObject);
		Frame();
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
		t1._CRC4 = t2._CRC42 = at._CRC6 = at2._CRC6 = p;
		Off(t1.tutorial_graphics, t2.tutorial_graphics2, t2.tutorial_graphics_stop2, at.tutorial_graphic_attack, at.tutorial_tulsgorn_celownik, at2.tutorial_graphic_attack2);
		Frame();
		t2.TouchedTurnArrowsBefore();
		t2.TouchedTurnArrows();
		Assert.False(t2.tutorial_graphics2.activeSelf);
		p.moveForward = true;
		t1.SendMessage("OnTriggerExit", Tagged("Player"));
		Frame();
		Assert.True(t1.tutorial_graphics.activeSelf && PlayerPrefs.HasKey("Tutorial_Done") && t1 == null);
		Assert.False(p.moveForward);
		t2.TouchedTurnArrows();
		Assert.True(t2.tutorial_graphics2.activeSelf && t2.tutorial_graphics_stop2.activeSelf);
		Assert.False(t2.gameObject.activeSelf);
		Enter(at);
		Assert.True(at.tutorial_graphic_attack.activeSelf && at.tutorial_tulsgorn_celownik.activeSelf);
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
		h.CamF_zoom_old.enabled = false;
		Frame();
		Enter(g);
		Enter(h);
		Assert.True(g.tutorial_gold.activeSelf && g.tutorial_gold_campath.activeSelf && h.tutorial_gold_campath.activeSelf && h.StoryTextUI.activeSelf && h.CamF_zoom_old.enabled);
		Assert.False(g.OnScreenGUI2.activeSelf || h._EnemySightArkhan.enabled);
		StandIn.Seconds(4.55f);
		Assert.True(g.OnScreenGUI2.activeSelf && g.tutorial_gold_INFO.activeSelf);
		StandIn.Seconds(5.7f);
		Assert.True(h._EnemySightArkhan.enabled && h.OnScreenGUI2.activeSelf);
		Assert.False(h.StoryTextUI.activeSelf || h.CamF_zoom_old.enabled || h);
		Assert.Equal("GM", PlayerPrefs.GetString("Gold_Movie"));
		Enter(c, "Untagged");
		Assert.Empty(Social.ReportedProgress);
		Enter(c);
		Frame();
		Assert.True(c.tutorial_infograph_congrats.activeSelf && PlayerPrefs.HasKey("Congrats_HiddenGold") && c == null);
		Assert.True(Reported("achievement_secret1_unlocked"));
	}
}
