/*
 * Exercises player movement, camera follow, character animation and audio behaviours frame by
 * frame. With one fixed step per frame, positions and angles can be checked as speed times 1/60 s.
 * Player puts a controller on a CharacterController next to a MainCamera and native sounds. On
 * adds an Animation and a behaviour wired back to that controller. Stick sets the joystick
 * position that movement follows. Grounding is switched through the static
 * CharacterController.grounded.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {
	// The fixed step at the frame rate of Frame (60 fps), so each frame runs one FixedUpdate.
	public PlayerTests() { Time.fixedDeltaTime = 1f / 60; }
	/// <summary>
	/// Compares the whole rotation with a pure yaw, so any pitch or roll also fails; the message
	/// shows the actual yaw.
	/// </summary>
	static void Turned(float yaw, Transform t) { Assert.True(Quaternion.Angle(Quaternion.Euler(0, yaw, 0), t.rotation) < 0.1f, "yaw " + t.eulerAngles.y); }
	static Vector2 Stick { set { UltimateJoystick.Positions["Movement"] = value; } }
	static string Sound() { return AndroidNativeAudio.Files[AndroidNativeAudio.Played.Last()]; }
	// The level's player: camera tagged MainCamera, native sounds, the controller on a CharacterController.
	static UltimateController Player() {
		// mapUp is static, so it is cleared before each player is built.
		UltimateController.mapUp = false;
		var cam = new GameObject("cam") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 5, -10);
		cam.transform.rotation = Quaternion.Euler(30, 0, 0);
		new GameObject("sounds").AddComponent<AndroidNativeSound>();
		var uc = Make<UltimateController>("Player");
		uc.gameObject.AddComponent<CharacterController>();
		return uc;
	}
	/// <summary>
	/// T must declare a public field named CRC that accepts the controller; otherwise GetField
	/// returns null and the call throws.
	/// </summary>
	static T On<T>(UltimateController uc) where T : MonoBehaviour {
		uc.gameObject.AddComponent<Animation>();
		var m = uc.gameObject.AddComponent<T>();
		typeof(T).GetField("CRC").SetValue(m, uc);
		return m;
	}

	[Fact]
	public void B1_CameraRelativeControlTouchButtons() {
		// The first frame moves the player to this spawn point.
		new GameObject("PlayerSpawn").transform.position = new Vector3(5, 0, 5);
		var crc = Make<CameraRelativeControl>("Player");
		crc.gameObject.AddComponent<CharacterController>();
		var steps = StandIn.Fill(crc._musicSwitcherWalk).gameObject.AddComponent<AudioSource>();
		var anim = new GameObject("maze").AddComponent<Animation>();
		anim.gameObject.AddComponent<animationsMaze>();
		anim.transform.parent = crc.transform;
		Frame();
		Assert.Equal(5f, crc.transform.position.x);
		crc.MoveUp();
		Frame();
		Assert.True(steps.isPlaying && steps.loop && steps.clip == crc._musicSwitcherWalk.footsteps);
		Assert.Equal("run", anim.playing);
		// One frame of MoveUp moves 0.075 in z, which is 4.5 units per second at 60 frames per
		// second.
		Assert.Equal(5.075f, crc.transform.position.z, 4);
		crc.MoveRight();
		Frame(2);
		// Two frames of turning give 3 degrees, so turning runs at 90 degrees per second.
		Turned(3, crc.transform);
		crc.MoveStop();
		Assert.False(steps.isPlaying || crc.moveForward);
		Assert.Equal("idle", anim.playing);
		// Off the ground, MoveUp and MoveDown start nothing and keep the yaw.
		CharacterController.grounded = false;
		crc.MoveUp();
		crc.MoveDown();
		Assert.False(crc.moveForward || steps.isPlaying);
		Turned(3, crc.transform);
		CharacterController.grounded = true;
		var enemy = new GameObject("enemy").transform;
		// The enemy lies along -x and 3 units higher. After LookAtEnemyMaze the yaw is 270, so the
		// height is ignored.
		enemy.position = crc.transform.position + new Vector3(-10, 3, 0);
		crc.gameObject.SendMessage("LookAtEnemyMaze", enemy);
		Frame(31);
		Turned(270, crc.transform);
		// MoveDown then turns to yaw 90, half a turn from 270, and walking resumes.
		crc.MoveDown();
		Turned(90, crc.transform);
		Assert.True(crc.moveForward && steps.isPlaying);
		crc.MoveJump();
		Assert.Equal(8f, crc.velocity.y);
		Assert.False(steps.isPlaying);
		Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Error"));
		float y = crc.transform.position.y;
		Frame();
		Assert.True(crc.transform.position.y > y, "the jump rises");
	}

	[Fact]
	public void B2_UltimateControllerJoystickMovesAndBroadcasts() {
		var uc = Player();
		On<animationsMaze>(uc);
		var anim = uc.GetComponent<Animation>();
		Stick = new Vector2(0, 1);
		Frame();
		// The stick gives the same 4.5 units per second as the touch controls.
		Near(new Vector3(0, 0.075f), new Vector3(uc.transform.position.x, uc.transform.position.z));
		Assert.Equal("run", anim.playing);
		Stick = new Vector2(1, 0);
		Frame();
		Assert.Equal(0.075f, uc.transform.position.x, 4);
		Assert.Equal(90f, uc.mazeCharObject.localEulerAngles.y, 3);
		Stick = new Vector2(0, -1);
		Frame();
		Assert.Equal(180f, uc.mazeCharObject.localEulerAngles.y, 3);
		// Moving backward turns mazeCharObject to 180 and pulls cameraDummyObj back 5 units per
		// second, which is -5/60 in one frame.
		Assert.Equal(-5f / 60, uc.cameraDummyObj.localPosition.z, 4);
		Stick = Vector2.zero;
		Frame(2);
		Assert.Equal(new[] { "idle", "run", "run", "run", "idle" }, anim.history);
		Assert.False(uc.moveForward);
		uc.MoveJump();
		Assert.Equal(8f, uc.velocity.y);
		Assert.Equal("Jump.wav", Sound());
		float y = uc.transform.position.y;
		Frame();
		Assert.True(uc.transform.position.y > y, "the jump rises");
		// In the air, vertical speed after one frame is -9.81 times 1/60, and a jump in the air
		// leaves it unchanged.
		CharacterController.grounded = false;
		Frame();
		Assert.Equal(-9.81f / 60, uc.velocity.y, 4);
		uc.MoveJump();
		Assert.Equal(-9.81f / 60, uc.velocity.y, 4);
		Assert.Equal(2, AndroidNativeAudio.Played.Count);
	}

	[Fact]
	public void B2_UltimateControllerTurnMapAndPopup() {
		var uc = Player();
		var cam = Camera.main.transform;
		// A camera at height 40 pitched 10 degrees; the map toggle must restore this pose.
		cam.position = new Vector3(0, 40, -10);
		cam.rotation = Quaternion.Euler(10, 0, 0);
		Frame();
		// While the popup stop is on, the stick moves nothing; after StartMoveBecausePopup one
		// frame moves 0.075 again.
		uc.StopMoveBecausePopup();
		Stick = new Vector2(0, 1);
		Frame();
		Assert.Equal(0f, uc.transform.position.z);
		uc.StartMoveBecausePopup();
		Frame();
		Assert.Equal(0.075f, uc.transform.position.z, 4);
		// Each turn plays Menu_Plop and, within 30 frames, rotates playerObject and the camera by
		// 180 degrees. The second turn comes back to 0.
		uc.Turn180degreeButtonIE();
		Assert.Equal("Menu_Plop.wav", Sound());
		Frame(30);
		Turned(180, uc.playerObject);
		Assert.Equal(180f, cam.eulerAngles.y, 3);
		uc.Turn180degreeButtonIE();
		Frame(30);
		Turned(0, uc.playerObject);
		// Within 12 frames the map puts the camera at height 70 looking straight down; closing it
		// returns to 40 and 10 degrees.
		uc.MapEnableBool();
		Frame(12);
		Assert.True(UltimateController.mapUp);
		Assert.Equal(70f, cam.position.y);
		Assert.Equal(90f, cam.eulerAngles.x, 3);
		uc.MapEnableBool();
		Frame(12);
		Assert.False(UltimateController.mapUp);
		Assert.Equal(40f, cam.position.y);
		Assert.Equal(10f, cam.eulerAngles.x, 3);
		// Camera.main finds only an enabled camera tagged MainCamera, so the new controller logs
		// the tagging error.
		Camera.main.enabled = false;
		Stick = Vector2.zero;
		Make<UltimateController>().gameObject.AddComponent<CharacterController>();
		Frame();
		Assert.Contains(Debug.Lines, l => l.StartsWith("Error: Camera needs to be tagged as 'MainCamera'"));
	}

	[Fact]
	public void B3_SmoothFollowDampsYawAndSwitchesPivots() {
		var sf = Make<SmoothFollow>("cam");
		Transform def = sf.targetDefault, fight = sf.targetForFight;
		sf.target = def;
		def.rotation = fight.rotation = Quaternion.Euler(0, 90, 0);
		fight.position = new Vector3(4, 0, 0);
		Frame();
		// The first frame turns the camera 4.5 of the 90 degrees toward the target's yaw, 10
		// behind it at height 0.
		float r = 4.5f * Mathf.Deg2Rad;
		Near(new Vector3(-10 * Mathf.Sin(r), 0, -10 * Mathf.Cos(r)), sf.transform.position);
		sf.gameObject.SendMessage("SwitchCameras");
		Frame();
		// SwitchCameras first slides the default pivot toward the fight pivot. After a second it
		// swaps the target and puts the default pivot back at the origin. The camera ends 10 away,
		// facing the fight pivot.
		Assert.InRange(def.position.x, 0.01f, 3.99f);
		Assert.Same(def, sf.target);
		StandIn.Seconds(1);
		Assert.Same(fight, sf.target);
		Assert.Equal(Vector3.zero, def.position);
		Assert.Equal(10f, Vector3.Distance(fight.position, sf.transform.position), 3);
		Assert.True(Vector3.Angle(sf.transform.forward, fight.position - sf.transform.position) < 0.1f);
		sf.gameObject.SendMessage("SwitchCamerasDefault");
		StandIn.Seconds(1);
		Assert.Same(def, sf.target);
		Assert.Equal(new Vector3(4, 0, 0), fight.position);
		// With a null target the camera stays where it is.
		sf.target = null;
		Vector3 at = sf.transform.position;
		Frame();
		Assert.Equal(at, sf.transform.position);
	}

	[Fact]
	public void B4_SmoothFollowM3FollowsUnlessMapUp() {
		UltimateController.mapUp = false;
		var f = Make<SmoothFollowM3>("cam");
		f.gameObject.AddComponent<Camera>();
		f.target.position = new Vector3(3, 0, 10);
		Frame();
		// After one frame the camera is part-way to x 3, and after three seconds it is within 0.01
		// of (3, 0, 0).
		Assert.InRange(f.transform.position.x, 0.01f, 2.99f);
		StandIn.Seconds(3);
		Near(new Vector3(3, 0, 0), f.transform.position, 0.01f);
		// With the map up the camera ignores target moves. Because mapUp is static, it is cleared
		// again at the end.
		UltimateController.mapUp = true;
		Vector3 at = f.transform.position;
		f.target.position = Vector3.zero;
		Frame(10);
		Assert.Equal(at, f.transform.position);
		UltimateController.mapUp = false;
	}

	[Fact]
	public void B5_FixRotationKeepsStartingRotation() {
		var f = Make<FixRotation>();
		f.transform.rotation = Quaternion.Euler(0, 30, 0);
		f.gameObject.AddComponent<rotateGemAchv>();
		// The rotation is taken on the first frame, and a later 45-degree turn is undone, even
		// with rotateGemAchv on the object.
		Frame();
		f.transform.Rotate(0, 45, 0);
		Frame(5);
		Assert.Equal(Quaternion.Euler(0, 30, 0), f.transform.rotation);
	}

	[Fact]
	public void B6_AnimationsMazeMovesJumpsAndTakesHits() {
		var uc = Player();
		var m = On<animationsMaze>(uc);
		PlayerPrefs.SetInt("SaveTotalScore", 100);
		var gui = Make<GUIscript2>();
		gui.mazeAnimations = uc.gameObject;
		gui.TouchCameraScript.gameObject.AddComponent<Camera>();
		gui._CRCGUI.gameObject.AddComponent<CharacterController>();
		Stick = new Vector2(0, 1);
		Frame();
		Assert.Equal(new[] { "idle", "run" }, m.anim2.history);
		Stick = Vector2.zero;
		Frame();
		uc.MoveJump();
		CharacterController.grounded = false;
		// Three airborne frames play jump. On landing the stick picks idle or run.
		Frame(3);
		Assert.Equal("jump", m.anim2.playing);
		CharacterController.grounded = true;
		Frame();
		Assert.Equal("idle", m.anim2.playing);
		Stick = new Vector2(0, 1);
		Frame();
		uc.MoveJump();
		CharacterController.grounded = false;
		Frame(3);
		Assert.Equal("jump", m.anim2.playing);
		CharacterController.grounded = true;
		Frame();
		Assert.Equal("run", m.anim2.playing);
		// Plain and melee hits each move the bar one sprite. Seven hits in all stop at
		// healthbar_6hit, record fall once and leave 2 lives.
		uc.gameObject.BroadcastMessage("Maze_Hit");
		Assert.Same(gui.healthbar_1hit, gui.healthbar.sprite);
		uc.gameObject.BroadcastMessage("Maze_Hit_Melee");
		Assert.Same(gui.healthbar_2hit, gui.healthbar.sprite);
		for (int i = 0; i < 4; i++) uc.gameObject.BroadcastMessage("Maze_Hit");
		uc.gameObject.BroadcastMessage("Maze_Hit_Melee");
		Assert.Same(gui.healthbar_6hit, gui.healthbar.sprite);
		Assert.Equal("fall", m.anim2.playing);
		Assert.Equal(2, PlayerPrefs.GetInt("LivesNumber"));
		Assert.Single(m.anim2.history, "fall");
		// Continuing returns to idle and restarts the bar, so the next hit shows one hit.
		gui.ContinueOrShopButton();
		Assert.Equal("idle", m.anim2.playing);
		uc.gameObject.BroadcastMessage("Maze_Hit");
		Assert.Same(gui.healthbar_1hit, gui.healthbar.sprite);
	}

	[Fact]
	public void B7_ReporterAnimationsPlaysLegacyClips() {
		var uc = Player();
		var r = On<reporterAnimations>(uc);
		// randomNumberIdle indexes this order, so the idle that plays must be the one it picked.
		string[] idles = { "idle", "happy_idle", "idle2", "sad_idle" };
		Stick = new Vector2(0, 1);
		Frame();
		Assert.Equal("running", r.anim2.playing);
		uc.MoveJump();
		CharacterController.grounded = false;
		Frame(3);
		Assert.Equal("jump", r.anim2.playing);
		CharacterController.grounded = true;
		Frame();
		Assert.Equal("running", r.anim2.playing);
		Stick = Vector2.zero;
		Frame();
		Assert.Equal(idles[r.randomNumberIdle], r.anim2.playing);
		uc.MoveJump();
		CharacterController.grounded = false;
		Frame(3);
		Assert.Equal("jump", r.anim2.playing);
		CharacterController.grounded = true;
		Frame();
		Assert.Contains(r.anim2.playing, idles);
		Assert.Equal(idles[r.randomNumberIdle], r.anim2.playing);
	}

	[Fact]
	public void B8_AudioFootstepsLoopsAndStops() {
		var f = Make<audioFootsteps>();
		var src = f.gameObject.AddComponent<AudioSource>();
		Frame();
		f.gameObject.SendMessage("AudioFootsteps");
		Assert.True(src.isPlaying && src.loop);
		Assert.Same(f.footsteps, src.clip);
		f.gameObject.SendMessage("AudioFootstepsStop");
		Assert.False(src.isPlaying);
	}

	[Fact]
	public void B9_MusicSwitcherVoicesMusicAndEffects() {
		var ms = Make<musicSwitcher>();
		var voices = ms.audioSourceVoices;
		var music = ms.audioSourceMusic.AddComponent<AudioSource>();
		music.Play();
		Frame();
		musicSwitcher.Instance.StopVoices();
		musicSwitcher.Instance.StopMusic();
		// Stopping disables the voices source and deactivates the music object, and effect
		// messages then play nothing.
		Assert.False(voices.enabled || ms.audioSourceMusic.activeSelf || music.isPlaying);
		ms.gameObject.SendMessage("AudioHitScream_Enemy");
		Assert.Empty(voices.played);
		musicSwitcher.Instance.PlayVoices();
		musicSwitcher.Instance.PlayMusic();
		Assert.True(voices.enabled && ms.audioSourceMusic.activeSelf);
		// Each of the 15 clip fields has a message named by the field name without its first four
		// characters. SendMessage logs when no receiver exists, so the empty log proves that every
		// name matches. The voices play the clips in field order.
		var clips = typeof(musicSwitcher).GetFields().Where(f => f.FieldType == typeof(AudioClip)).ToList();
		Assert.Equal(15, clips.Count);
		foreach (var f in clips) ms.gameObject.SendMessage(f.Name.Substring(4));
		Assert.Equal(clips.Select(f => f.GetValue(ms)), voices.played);
		Assert.False(voices.isPlaying);
		Assert.Empty(Debug.Lines);
	}

	[Fact]
	public void B10_FadingAudioSourceFadesOutSwapsAndFadesIn() {
		var f = Make<FadingAudioSource>();
		var src = f.GetComponent<AudioSource>();
		AudioClip a = new AudioClip(), b = new AudioClip();
		// With FadeSpeed 1 the volume changes by about 1 per second, as the ranges below show.
		f.FadeSpeed = 1;
		Frame();
		Assert.Equal(0f, src.volume);
		f.Fade(a, 0.5f, true);
		StandIn.Seconds(1);
		Assert.True(src.clip == a && src.loop && src.isPlaying);
		Assert.InRange(src.volume, 0.5f, 0.6f);
		// A new clip first fades the old one out: after 0.1 s the clip is still a at about 0.1
		// lower volume. Then b starts and rises to 1.
		f.Fade(b, 1f, false);
		StandIn.Frame(0.1f);
		Assert.Same(a, src.clip);
		Assert.InRange(src.volume, 0.4f, 0.5f);
		StandIn.Seconds(1);
		Assert.True(src.clip == b && !src.loop);
		Assert.InRange(src.volume, 0.1f, 0.99f);
		StandIn.Seconds(1);
		Assert.InRange(src.volume, 1f, 1.1f);
		float v = src.volume;
		// Fading to the clip already playing, or to null, changes nothing and records no new clip.
		f.Fade(b, 0.2f, true);
		f.Fade(null, 0.2f, true);
		StandIn.Seconds(1);
		Assert.Equal(v, src.volume);
		Assert.Equal(new[] { a, b }, src.played.Skip(1));
		// While the component is disabled, Fade only sets the clip; the fade runs after
		// re-enabling and reaches 0.3.
		f.enabled = false;
		f.Fade(a, 0.3f, true);
		Assert.True(src.clip == a && !src.isPlaying && !src.enabled);
		f.enabled = true;
		StandIn.Seconds(1);
		Assert.Equal(0.3f, src.volume);
	}

	[Fact]
	public void B11_LevelChooseMusicCrossFadesSeasons() {
		var m = Make<LevelChooseMusic>();
		var s = m.Sound1;
		s.clip = m._MenuMusic;
		s.Play();
		Frame();
		// With no season chosen, FadeOutNextSeason does nothing, so only the first clip was
		// played.
		m.FadeOutNextSeason();
		Frame(60);
		Assert.Single(s.played);
		LevelChooseMusic.Instance.Season2bool();
		m.FadeOutNextSeason();
		// After ten frames the menu music is still fading, at 0.6 to 0.7; fifty more frames end on
		// the season 2 clip at full volume.
		Frame(10);
		Assert.Same(m._MenuMusic, s.clip);
		Assert.InRange(s.volume, 0.6f, 0.7f);
		Frame(50);
		Assert.True(s.clip == m._S02Music && s.isPlaying && s.volume == 1);
		m.Season3bool();
		m.FadeOutNextSeason();
		Frame(5);
		// Choosing season 1 during the fade changes the clip that follows, so the flag is read at
		// the moment of the swap.
		m.Season1bool();
		Frame(60);
		Assert.Same(m._S01Music, s.clip);
		m.SeasonMenubool();
		// With the menu chosen, FadeOutPreviousSeason keeps S01, and FadeInExitLevelChoose goes
		// back to the menu music.
		m.FadeOutPreviousSeason();
		Frame(60);
		Assert.Same(m._S01Music, s.clip);
		m.FadeInExitLevelChoose();
		Frame(60);
		Assert.True(s.clip == m._MenuMusic && s.volume == 1);
		Assert.Equal(new[] { m._MenuMusic, m._S02Music, m._S01Music, m._MenuMusic }, s.played);
	}
}
