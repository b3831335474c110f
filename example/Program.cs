// The game's start: it does the engine's part on the stand-in in stubs/. It builds the main menu and,
// when the game asks for it, the level, feeds input as a player would and runs frames; the game's own
// components do the rest. It prints what the game logged and saved.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program {
	static void Main() {
		// The menu is registered first and the loop then adds 32 level scenes, level1_s01 through
		// level8_s04, one season after another.
		StandIn.Scenes.Add("menu");
		foreach (string season in new[] { "s01", "s02", "s03", "s04" })
			for (int level = 1; level <= 8; level++) StandIn.Scenes.Add("level" + level + "_" + season);
		// No scene files are read here, so each load builds its objects in code: "menu" gets the
		// menu layout and every other scene name gets the same single-level layout.
		StandIn.SceneLoaded = scene => {
			Console.WriteLine("> Scene " + scene + " loaded.");
			if (scene == "menu") BuildMenu(); else BuildLevel();
		};
		SceneManager.LoadScene(0);
		// Three frames run before any input, so the menu's components have started before the
		// player's first press.
		StandIn.Frames(3);

		Console.WriteLine("> The player opens the level choice and presses level 2.");
		GUI_Controller.Instance.Open_LevelChoose_GUI();
		// The button exists only for this run; its onClick is wired to
		// GUI_Controller.Level2_button, and OnSubmit fires that listener as a real press would.
		var button = new GameObject("Level2_button").AddComponent<Button>();
		button.onClick.AddListener(GUI_Controller.Instance.Level2_button);
		button.OnSubmit(null);
		StandIn.Seconds(1.5f);

		Console.WriteLine("> The player runs to the start line, picks up a gem and crosses the finish.");
		GameObject player = GameObject.FindWithTag("Player");
		// The forward stick position is read back through UltimateJoystick.GetPosition under the
		// name "Movement".
		UltimateJoystick.Positions["Movement"] = new Vector2(0, 1);
		StandIn.Seconds(0.5f);
		Console.WriteLine("> The player ran forward to z = " + player.transform.position.z.ToString("F1") + ".");
		Enter(GameObject.Find("StartLine"), player);
		StandIn.Seconds(2f, 0.02f);
		Enter(GameObject.Find("Gem"), player);
		StandIn.Seconds(1f, 0.02f);
		Enter(GameObject.Find("Finish"), player);
		StandIn.Seconds(2f);

		// These are the PlayerPrefs keys the game wrote during the level.
		Console.WriteLine("> Saved: gold total " + PlayerPrefs.GetInt("SaveTotalScore")
			+ ", level points " + PlayerPrefs.GetInt("SumPoints")
			+ ", level 3 unlocked: " + PlayerPrefs.GetString("Level3_S01_score"));
		foreach (var score in Social.ReportedScores) Console.WriteLine("> Leaderboard " + score.Key + ": " + score.Value);
	}

	// What the engine does when a collider enters a trigger.
	static void Enter(GameObject trigger, GameObject other) {
		// DontRequireReceiver keeps the message silent on a trigger object that has no
		// OnTriggerEnter. The frame that follows lets the game react before the next step.
		trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
		StandIn.Frame();
	}

	static T Add<T>(string name) where T : Component {
		// StandIn.Fill hands back the component it is given, so callers get a typed reference to
		// it.
		return StandIn.Fill(new GameObject(name).AddComponent<T>());
	}

	static void BuildMenu() {
		new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
		Add<AndroidNativeSound>("AndroidNativeSound");
		Add<GoogleAnalytics>("GoogleAnalytics");
		Add<checkVersion>("checkVersion");
		var music = Add<LevelChooseMusic>("LevelChooseMusic");
		var gui = new GameObject("GUI_Controller").AddComponent<GUI_Controller>();
		// Both references are set by hand before Fill runs on the controller.
		gui._countdownTimerAds = Add<countdownTimerAds>("countdownTimerAds");
		gui._GPautentication = Add<GPautentication>("GPautentication");
		StandIn.Fill(gui);
	}

	static void BuildLevel() {
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 3, -6);
		Add<AndroidNativeSound>("AndroidNativeSound");
		Add<musicSwitcher>("musicSwitcher");
		var gui = Add<GUI_Controller>("GUI_Controller");
		var player = new GameObject("Player", typeof(CharacterController), typeof(UltimateController));
		player.tag = "Player";
		// playerObject is set to the player's own transform.
		StandIn.Fill(player.GetComponent<UltimateController>()).playerObject = player.transform;
		var timer = new GameObject("StartLine").AddComponent<timer>();
		timer.startPointsNumber = 300;
		timer.pointSlowerNumber = 50;
		timer.boxCollStart = timer.gameObject.AddComponent<BoxCollider>();
		StandIn.Fill(timer);
		Add<GemCounter>("Gem");
		// The finish is linked to this level's GUI_Controller and to the StartLine timer.
		var finish = new GameObject("Finish").AddComponent<EndTimer2>();
		finish.script = gui;
		finish.script2 = timer;
		StandIn.Fill(finish);
	}
}
