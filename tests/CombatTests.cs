/*
 * Drives the combat, shooting, health-bar, spawn and ending scripts through the StandIn player
 * loop and checks what they leave behind: active objects, sprites, played clips, animation
 * histories, PlayerPrefs and reported achievements. Scripts are made on their own objects, given
 * blank references by StandIn.Fill, and then wired to each other by hand so each sees the objects
 * it talks to. The tests send the scripts' messages directly with SendMessage and move time on
 * with Frame and StandIn.Seconds. StandIn.Reset between scenarios in one test clears every object
 * and most static engine state, so each scenario builds its rig again.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Fill only reaches the component it is given, so a blank component that needs references of its
/// own must go through F again, as Fight does with the health bars.
/// </summary>
public abstract class Rig : SceneTest {
	/// <summary>
	/// Without a name the object is called after the type, so M&lt;spawnEnemy&gt;() builds an
	/// object named spawnEnemy; Fight passes an enemy name such as TULSGORN here.
	/// </summary>
	protected static T M<T>(string name = null) where T : Component { return F(new GameObject(name ?? typeof(T).Name).AddComponent<T>()); }
	/// <summary>
	/// References set by hand before F keep their values, since Fill only replaces null Object
	/// fields and null arrays of Objects; each array it makes holds two blanks named after the
	/// field with 0 and 1 added.
	/// </summary>
	protected static T F<T>(T c) where T : Component {
		StandIn.Fill(c).gameObject.SetActive(true);
		return Quiet(c);
	}
	/// <summary>
	/// The default tag is the one the zone tests use for the player entering; Untagged stands for
	/// anything else.
	/// </summary>
	protected static void Enter(Component c, string tag = "Player", string name = null) { c.SendMessage("OnTriggerEnter", Tagged(tag, name)); }
	/// <summary>
	/// The character component is disabled, and the music switcher's object gets an AudioSource.
	/// </summary>
	protected static CameraRelativeControl Player() {
		var p = Make<CameraRelativeControl>("Character");
		p.tag = "Player";
		p.character.enabled = false;
		p.gameObject.AddComponent<CharacterController>();
		p._musicSwitcherWalk.gameObject.AddComponent<AudioSource>();
		return p;
	}
	protected static GPautentication Play() { return Make<GPautentication>(); }
	/// <summary>
	/// True only for an entry with that id at exactly 100, so a partial report does not count.
	/// </summary>
	protected static bool Reported(string id) { return Social.ReportedProgress.Exists(p => p.Key == id && p.Value == 100); }
}

public class CombatTests : Rig {
	/// <summary>
	/// Assigned by Fight; after a StandIn.Reset they keep the old objects until the next Fight
	/// replaces them.
	/// </summary>
	CameraRelativeControl P; GUIscript2 G; musicSwitcher Mu; EnemySight S; animEnemy E;

	/// <summary>
	/// The player stands at (0,0,z), the EnemySight at the origin and animEnemy at (0,0,-3), so by
	/// default the player is 5 units from the sight and 8 from the enemy; kind sets the enemy flag.
	/// </summary>
	void Fight(string name, Action<EnemySight> kind, float z = 5) {
		// StandIn.Reset sets gravity back to -9.81, so each Fight clears it again.
		Physics.gravity = Vector3.zero;
		P = Player();
		P.transform.position = new Vector3(0, 0, z);
		P.gameObject.AddComponent<Animation>();
		P.gameObject.AddComponent<animationsMaze>();
		G = M<GUIscript2>();
		G.mazeAnimations = P.gameObject;
		Mu = M<musicSwitcher>();
		S = M<EnemySight>(name);
		kind(S);
		E = M<animEnemy>();
		E.transform.position = new Vector3(0, 0, -3);
		E.gameObject.AddComponent<Animation>();
		E.gameObject.AddComponent<BoxCollider>();
		S._animEnemy = E; S._EnemyCharacterAnim = E.gameObject; S._CRC2 = P; S.Maze = S.MazeForTowards = P.transform;
		// The sight collider and character are disabled; the tests call OnTriggerStay and
		// OnTriggerExit themselves.
		S.EnemyTransformParent = S.character.transform; S.col.radius = 10; S.col.enabled = S.character.enabled = false;
		E._EnemySight = S; E._CRC = P; E.MazeCharacter = P.gameObject; E.MazePlayer = P.transform; E._musicSwitcher2 = Mu; E._GUIscript2 = G;
		// The five bars are blanks Fill put on animEnemy; F fills and activates each, and the same
		// component goes to EnemySight, so both scripts share one bar of each kind.
		S._GUI_healthbar_tulsgorn = F(E._GUI_healthbar_tulsgorn);
		S._GUI_healthbar_arkhan = F(E._GUI_healthbar_arkhan);
		S._GUI_healthbar_pirate = F(E._GUI_healthbar_pirate);
		S._GUI_healthbar_pirateboss = F(E._GUI_healthbar_pirateboss);
		S._GUI_healthbar_boss = F(E._GUI_healthbar_boss);
		// This static flag is not touched by StandIn.Reset, so a value left by an earlier test or
		// scenario is cleared here.
		EnemySight.isSomeTulsgornActive = false;
		Frame();
	}

	[Fact]
	public void D1_EnemySightSeesThePlayerAndShoots() {
		Fight("TULSGORN", s => s.isTULSGORN = true);
		var bar = S._GUI_healthbar_tulsgorn._healthbar_tulsgorn;
		// Hidden first, so turning it on is the sight's doing.
		bar.SetActive(false);
		P.moveForward = true;
		S.SendMessage("OnTriggerStay", P.character);
		Frame();
		Assert.True(S.isMazeVisible && S._shootmode.activeSelf && EnemySight.isSomeTulsgornActive && bar.activeSelf);
		Assert.Equal(13f, S.distFromMazeValue);
		Assert.False(P.moveForward);
		Assert.Equal("standShootSecondary", E.GetComponent<Animation>().playing);
		// One OnTriggerExit undoes sight, shoot mode and bar with no frame between.
		S.SendMessage("OnTriggerExit", P.character);
		Assert.False(S.isMazeVisible || S._shootmode.activeSelf || bar.activeSelf);
		S.SendMessage("OnTriggerStay", P.character);
		Frame();
		// Once the enemy is dead, a further stay and 0.3 s, three frames of the default 0.1 s
		// step, end shoot mode and clear the static flag.
		E.enemyDead = true;
		S.SendMessage("OnTriggerStay", P.character);
		StandIn.Seconds(0.3f);
		Assert.False(S._shootmode.activeSelf || EnemySight.isSomeTulsgornActive);
	}

	[Fact]
	public void D1_ArkhanRunsToThePlayerThenMelees() {
		Fight("ARKHAN", s => s.isARKHAN = true);
		// At speed 4 Arkhan runs from the origin toward the player 5 units away, and the bar stays
		// hidden during the run.
		S.speedTowardsMaze = 4;
		S.SendMessage("OnTriggerStay", P.character);
		Frame();
		Assert.True(S.isMazeVisible && S.runTowardsMaze);
		Assert.False(S._GUI_healthbar_arkhan._healthbar_arkhan.activeSelf);
		Assert.Equal("standRunNoAim", E.GetComponent<Animation>().playing);
		// The run is expected to stop in melee between 1.5 and 1.8 units from the player, with the
		// bar shown and the melee voice played.
		Frame(80);
		Assert.True(S.isMeleeAttack && !S.runTowardsMaze && S._GUI_healthbar_arkhan._healthbar_arkhan.activeSelf);
		Assert.InRange(Vector3.Distance(S.character.transform.position, P.transform.position), 1.5f, 1.8f);
		Assert.NotNull(G.healthbar.sprite);
		Assert.Contains(Mu.clipAudioMelee_Tulsgorn, Mu.audioSourceVoices.played);
	}

	[Fact]
	public void D1_SightRulesForMeleeAndGround() {
		// Each scenario is rebuilt after StandIn.Reset: a pirate boss 1.5 units away is seen but
		// does not melee, a Tulsgorn there melees at once, an ungrounded player or one at z 14 is
		// not seen, and a hiding Tulsgorn climbs and dodges.
		Fight("PIRATE_BOSS_RAGDOLL", s => s.isPIRATE_BOSS = true, 1.5f);
		S.SendMessage("OnTriggerStay", P.character);
		Assert.True(S.isMazeVisible);
		Assert.False(S.isMeleeAttack);
		StandIn.Reset();
		Fight("TULSGORN", s => s.isTULSGORN = true, 1.5f);
		S.SendMessage("OnTriggerStay", P.character);
		Assert.True(S.isMeleeAttack);
		Assert.Equal("meleeAttack", E.GetComponent<Animation>().playing);
		Assert.Same(G.healthbar_2hit, G.healthbar.sprite);
		StandIn.Reset();
		Fight("TULSGORN", s => s.isTULSGORN = true);
		CharacterController.grounded = false;
		S.SendMessage("OnTriggerStay", P.character);
		Assert.False(S.isMazeVisible);
		StandIn.Reset();
		Fight("TULSGORN", s => s.isTULSGORN = true, 14);
		S.SendMessage("OnTriggerStay", P.character);
		Assert.False(S.isMazeVisible);
		StandIn.Reset();
		Fight("TULSGORN", s => s.isTULSGORN = s.isHiding = s.isDodgeRight = true);
		S.transform.parent = S.character.transform;
		var anim = E.GetComponent<Animation>();
		anim.clip = new AnimationClip();
		S.SendMessage("OnTriggerStay", P.character);
		// The last two clips started must be climbPullUp then dodgeRight, in that order.
		Assert.Equal(new[] { "climbPullUp", "dodgeRight" }, anim.history.GetRange(anim.history.Count - 2, 2));
		// Seconds(1.05f) runs eleven frames of 0.1 s, 1.1 s in all; by then the enemy is climbing,
		// the hide and dodge flags are off and it is back at the origin.
		StandIn.Seconds(1.05f);
		Assert.True(E.isClimbing);
		Assert.False(S.isHiding || S.isDodgeRight || E.isDodgedRight);
		Assert.Equal(Vector3.zero, E.transform.position);
		Assert.Equal("standShootSecondary", anim.playing);
	}

	[Fact]
	public void D2_AnimEnemyCountsHitsOnTheBarAndHitsThePlayer() {
		// Stored before Fight, ahead of the frame that starts the rig's scripts.
		PlayerPrefs.SetString("Weapon_Rifle", "r");
		Fight("TULSGORN", s => s.isTULSGORN = true);
		var bar = S._GUI_healthbar_tulsgorn;
		// With the rifle chosen, two of these messages bring the bar to its 4hit sprite.
		E.SendMessage("Tulsgorn_Change_Healthbar");
		E.SendMessage("Tulsgorn_Change_Healthbar");
		Assert.Same(bar.healthbar_tulsgorn_4hit, bar.healthbar_tulsgorn.sprite);
		// Shooting and melee are set up through the sight flags; the player's bar goes from 1hit
		// to 2hit.
		S.isMazeVisible = true;
		E.SendMessage("EnemyStandShootSecondary");
		Assert.True(E.enemyMuzzle.activeSelf);
		Assert.Same(G.healthbar_1hit, G.healthbar.sprite);
		Assert.Contains(Mu.clipAudioShotgunShot_Tulsgorn, Mu.audioSourceVoices.played);
		S.isMeleeAttack = true;
		E.SendMessage("MeleeAttack");
		Assert.Same(G.healthbar_2hit, G.healthbar.sprite);
		Assert.Contains(Mu.clipAudioMelee_Tulsgorn, Mu.audioSourceVoices.played);
		// StandIn.Send logs a line ending in has no receiver! when a message that requires one
		// finds none, so an empty result means each message above reached a method.
		Assert.Empty(Debug.Lines.FindAll(l => l.Contains("receiver")));
	}

	[Fact]
	public void D2_AnimEnemyHitAndDeathByKind() {
		Fight("TULSGORN", s => s.isTULSGORN = true);
		// A ground hit kills the Tulsgorn at once; the blood shows within 1.05 s and E == null is
		// expected after 3 s more, once the enemy has been destroyed.
		E.SendMessage("Enemy_Hit_Ground");
		Assert.True(E.enemyDead);
		Assert.Equal("hitTheFloorFront", E.GetComponent<Animation>().playing);
		Assert.Contains(Mu.clipAudioHitScream_EnemyTulsgorn, Mu.audioSourceVoices.played);
		StandIn.Seconds(1.05f);
		Assert.True(E.bloodAfterDeath.activeSelf);
		StandIn.Seconds(3);
		Assert.True(E == null);
		StandIn.Reset();
		// A small pirate: a hit stops its run and plays one of three heavy hit clips, so the
		// assert accepts any of them.
		Fight("PIRATE_RAGDOLL", s => s.isPIRATE_SMALL = true);
		S.runTowardsMaze = true;
		E.SendMessage("Enemy_Hitted");
		Assert.True(E.enemyHitted);
		Assert.False(S.runTowardsMaze);
		Assert.Contains(E.GetComponent<Animation>().playing, new[] { "getHitHeavyLeft", "getHitHeavyRight", "getHitHeavyFront" });
		StandIn.Seconds(1.05f);
		Assert.False(E.enemyHitted);
		// The blood is hidden again so the later assert shows that this ground hit does not show
		// it.
		E.bloodAfterDeath.SetActive(false);
		E.SendMessage("Enemy_Hit_Ground");
		Assert.False(E.GetComponent<Animation>().enabled || E.GetComponent<Animation>().isPlaying);
		StandIn.Seconds(1.05f);
		Assert.False(E.bloodAfterDeath.activeSelf);
		StandIn.Seconds(2);
		Assert.True(E == null);
	}

	/// <summary>
	/// weapon is the PlayerPrefs key that picks the weapon, or null for none; every enemy built
	/// here is a Tulsgorn whatever name is passed.
	/// </summary>
	ShootEnemy Gun(string weapon, string name = "TULSGORN") {
		if (weapon != null) PlayerPrefs.SetString(weapon, "w");
		Fight(name, s => s.isTULSGORN = true);
		var se = F(S.gameObject.AddComponent<ShootEnemy>());
		// The rifle and howitzer animators are blanks from Fill; each gets an Animator, whose
		// history the tests read, and is switched on.
		foreach (var a in new MonoBehaviour[] { se._animRifle, se._animHowitzer }) {
			a.gameObject.AddComponent<Animator>();
			a.gameObject.SetActive(true);
		}
		se._EnemySightScript = S; se._musicSwitcher = Mu; se.EnemyCharacterAnim = E.gameObject;
		// The camera sits at z -10 facing +z, with the enemy at z -3 and the sight at the origin
		// in front of it.
		var cam = new GameObject("Cam").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		// Effects start hidden so the tests can see which ones a shot turns on.
		foreach (var g in new[] { se.fireMuzzle, se.fireMuzzle_Gun, se.bulletImpact, se.explosion_Howitzer }) g.SetActive(false);
		S.isMazeVisible = true;
		Frame();
		return se;
	}
	/// <summary>
	/// One Began touch at y 360, the middle of the 1280 by 720 screen StandIn.Reset sets; the
	/// default x 640 is the centre and Tap(10) lies near the left edge.
	/// </summary>
	static void Tap(float x = 640) { Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(x, 360) }); Frame(); }

	[Fact]
	public void D3_ShootEnemyTapFiresTheRifleUntilTheKill() {
		var se = Gun("Weapon_Rifle");
		var bar = S._GUI_healthbar_tulsgorn;
		var shots = se._animRifle.GetComponent<Animator>().history;
		// The first tap fires and sets the bar to 2hit; the tap right after is ignored, since the
		// shot count stays at one.
		Tap();
		Assert.Equal(new[] { "MachineGin_shoot" }, shots);
		Assert.True(se.fireMuzzle.activeSelf && se.bulletImpact.activeSelf);
		Assert.Contains(Mu.clipAudioRifleShot, Mu.audioSourceVoices.played);
		Assert.Same(bar.healthbar_tulsgorn_2hit, bar.healthbar_tulsgorn.sprite);
		Tap();
		Assert.Single(shots);
		// After half a second the muzzle is off and the next tap fires; three shots take the bar
		// through 2hit, 4hit and 6hit and the third kills.
		StandIn.Seconds(0.5f);
		Assert.False(se.fireMuzzle.activeSelf);
		Tap();
		Assert.Same(bar.healthbar_tulsgorn_4hit, bar.healthbar_tulsgorn.sprite);
		Assert.False(E.enemyDead);
		StandIn.Seconds(0.5f);
		Tap();
		Assert.True(E.enemyDead);
		Assert.Same(bar.healthbar_tulsgorn_6hit, bar.healthbar_tulsgorn.sprite);
		StandIn.Seconds(0.5f);
		// A tap after the kill fires nothing, so three shots remain.
		Tap();
		Assert.Equal(3, shots.Count);
	}

	[Fact]
	public void D3_HowitzerShellKillsOnArrival() {
		var se = Gun("Weapon_Howitzer");
		// Shell clones are found by the name projectile(Clone); the first is renamed so the second
		// can be told apart.
		se.projectile.tag = "projectile";
		se.projectile.gameObject.AddComponent<BoxCollider>();
		Tap();
		Assert.Equal(new[] { "rpg_shoot" }, se._animHowitzer.GetComponent<Animator>().history);
		Assert.Contains(Mu.clipAudioHowitzerStart, Mu.audioSourceVoices.played);
		var first = GameObject.Find("projectile(Clone)");
		first.name = "first shell";
		Assert.False(E.enemyDead);
		StandIn.Seconds(0.8f);
		// Only the first shell is handed to OnTriggerEnter; it must kill, explode, play the boom
		// and be destroyed while the second shell still exists.
		Tap();
		se.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
		Frame();
		Assert.True(E.enemyDead && se.explosion_Howitzer.activeSelf);
		Assert.Contains(Mu.clipAudioHowitzerBoom, Mu.audioSourceVoices.played);
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("projectile(Clone)"));
	}

	[Fact]
	public void D3_D4_TapsThatDoNotFire() {
		var se = Gun("Weapon_Gun");
		// Three taps that must not fire: enemy out of sight, timeScale at 0.5, and a touch near
		// the left edge.
		S.isMazeVisible = false;
		Tap();
		S.isMazeVisible = true;
		Time.timeScale = 0.5f;
		Tap();
		Time.timeScale = 1;
		Tap(10);
		Assert.False(se.fireMuzzle_Gun.activeSelf);
		Assert.DoesNotContain(Mu.clipAudioGunShot, Mu.audioSourceVoices.played);
		StandIn.Reset();
		// With no weapon preference a tap neither shows the impact nor plays any sound.
		se = Gun(null);
		Tap();
		Assert.False(se.bulletImpact.activeSelf);
		Assert.Empty(Mu.audioSourceVoices.played);
		StandIn.Reset();
		// A tap on an enemy_2shot object shows no impact, unlike enemy_1shot in D4.
		var one = OneShot("enemy_2shot");
		Tap();
		Assert.False(one.bulletImpact.activeSelf);
	}

	ShootEnemyOneShot OneShot(string name) {
		var one = Make<ShootEnemyOneShot>(name);
		one.gameObject.AddComponent<BoxCollider>();
		one.bulletImpact.SetActive(false);
		var cam = new GameObject("Cam").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		Frame();
		return one;
	}

	[Fact]
	public void D4_ShootEnemyOneShotShowsMuzzleAndImpact() {
		var one = OneShot("enemy_1shot");
		one.fireMuzzle.SetActive(false);
		Tap();
		Assert.True(one.fireMuzzle.activeSelf && one.bulletImpact.activeSelf);
		// Within 0.6 s, six frames of 0.1 s, the muzzle flash is off again.
		StandIn.Seconds(0.6f);
		Assert.False(one.fireMuzzle.activeSelf);
	}

	[Fact]
	public void D5_WeaponAnimationsPlay() {
		// Passing the type to the GameObject constructor puts the Animator or Animation on the
		// object before the script is added.
		var gun = new GameObject("g", typeof(Animator)).AddComponent<animGun>();
		var rifle = new GameObject("r", typeof(Animator)).AddComponent<animRifle>();
		var how = new GameObject("h", typeof(Animator)).AddComponent<animHowitzer>();
		var sg = new GameObject("s", typeof(Animation)).AddComponent<animShotgun>();
		var mg = new GameObject("m", typeof(Animation)).AddComponent<animMinigun>();
		Frame();
		gun.SendMessage("GunAnimation");
		rifle.SendMessage("RifleAnimation");
		how.SendMessage("HowitzerAnimation");
		sg.SendMessage("ShotgunAnimation");
		mg.SendMessage("MinigunAnimation");
		mg.SendMessage("MinigunReloadAnimation");
		// Each weapon message must start its clip exactly once; the minigun records shot then
		// reload.
		Assert.Equal(new[] { "Gun_shoot" }, gun.anim4.history);
		Assert.Equal(new[] { "MachineGin_shoot" }, rifle.anim3.history);
		Assert.Equal(new[] { "rpg_shoot" }, how.animHo.history);
		Assert.Equal("shot", sg.animSh.playing);
		Assert.Equal(new[] { "shot", "reload" }, mg.animMi.history);
		mg.SendMessage("MinigunAnimationStop");
		Assert.False(mg.animMi.isPlaying);
	}

	[Fact]
	public void D6_BossBarCountsHitsFadesAndStartsTheEnding() {
		PlayerPrefs.SetString("Weapon_Howitzer", "h");
		var bar = M<GUI_healthbar_boss>();
		// The ending is a blank from Fill; it is filled, activated and then disabled so the bar's
		// enabling it can be seen.
		var end = F(bar._finalScene);
		end.enabled = EnemySight.isSomeTulsgornActive = false;
		bar._healthbar_boss.SetActive(false);
		Frame();
		// The first hit shows the boss bar and hides both other bars, the two blanks Fill put in
		// other_healthbars.
		bar.SendMessage("Healthbar_Boss", 1);
		Assert.True(bar._healthbar_boss.activeSelf);
		Assert.False(bar.other_healthbars[0].activeSelf || bar.other_healthbars[1].activeSelf);
		Assert.Same(bar.healthbar_boss_1hit, bar.healthbar_boss.sprite);
		// With the howitzer, hit counts 1, 3 and 4 give the 1hit, 4hit and 6hit sprites.
		bar.SendMessage("Healthbar_Boss", 3);
		Assert.Same(bar.healthbar_boss_4hit, bar.healthbar_boss.sprite);
		bar.SendMessage("Healthbar_Boss", 4);
		Assert.Same(bar.healthbar_boss_6hit, bar.healthbar_boss.sprite);
		// The ending is still off after 0.5 s and on by 1.2 s, when the bar is destroyed; the
		// other bar stays hidden while isSomeTulsgornActive is false.
		StandIn.Seconds(0.5f);
		Assert.False(end.enabled);
		StandIn.Seconds(0.7f);
		Assert.True(end.enabled && bar == null);
		Assert.False(bar.other_healthbars[0].activeSelf);
		Assert.True(end.cinemaBoom.activeSelf);
	}

	[Fact]
	public void D6_BarTablesPerWeaponAndKind() {
		// With the gun, hit 11 gives the pirate's 5hit sprite; hit 12 with isSomeTulsgornActive
		// set destroys the bar within 1.2 s and shows the first other bar again.
		PlayerPrefs.SetString("Weapon_Gun", "g");
		var pirate = M<GUI_healthbar_pirate>();
		Frame();
		pirate.SendMessage("Healthbar_Pirate", 11);
		Assert.Same(pirate.healthbar_pirate_5hit, pirate.healthbar_pirate.sprite);
		pirate.other_healthbars[0].SetActive(false);
		EnemySight.isSomeTulsgornActive = true;
		pirate.SendMessage("Healthbar_Pirate", 12);
		StandIn.Seconds(1.2f);
		Assert.True(pirate == null && pirate.other_healthbars[0].activeSelf);
		StandIn.Reset();
		// With the minigun, Arkhan hit 2 leaves the sprite null, while hit 1 already gives the
		// Tulsgorn its 6hit sprite.
		PlayerPrefs.SetString("Weapon_Minigun", "m");
		var tuls = M<GUI_healthbar_tulsgorn>();
		var arkhan = M<GUI_healthbar_arkhan>();
		var pboss = M<GUI_healthbar_pirateboss>();
		Frame();
		EnemySight.isSomeTulsgornActive = false;
		arkhan.SendMessage("Healthbar_Arkhan", 2);
		Assert.Null(arkhan.healthbar_arkhan.sprite);
		tuls.SendMessage("Healthbar_Tulsgorn", 1);
		pboss.SendMessage("Healthbar_PirateBoss", 1);
		Assert.Same(tuls.healthbar_tulsgorn_6hit, tuls.healthbar_tulsgorn.sprite);
		Assert.False(tuls.other_healthbars[0].activeSelf);
		// Both bars are still alive at 3 s and gone by 3.5 s.
		StandIn.Seconds(3);
		Assert.True(tuls && pboss);
		StandIn.Seconds(0.5f);
		Assert.False(tuls || pboss);
		Assert.False(tuls.other_healthbars[0].activeSelf);
	}

	[Fact]
	public void D7_ZonesSpawnTheirEnemiesOnce() {
		new GameObject("T").AddComponent<Terrain>();
		var one = M<spawnEnemy>();
		var four = M<spawn4arkhans>();
		var quake = M<testSpawner>();
		quake._CRC3 = Player();
		var art = M<spawnArthurlvl5>();
		art._arthurRun.gameObject.AddComponent<Animation>();
		F(art._arthurRun);
		// Hidden first, so activation by a zone is what the asserts see.
		foreach (var g in new[] { one.enemyToSpawn, four.enemyToSpawn1, four.enemyToSpawn4, quake.tulsgornobject, art.arthurToSpawn }) g.SetActive(false);
		quake.CamF_earthquake.enabled = false;
		Frame();
		// An untagged enter must not spawn; a Player enter does.
		Enter(one, "Untagged");
		Assert.False(one.enemyToSpawn.activeSelf);
		Enter(one);
		Enter(four);
		Enter(art);
		quake._CRC3.moveForward = true;
		// This zone fires on an untagged enter and stops the player's forward move.
		Enter(quake, "Untagged");
		Frame();
		Assert.True(one.enemyToSpawn.activeSelf && four.enemyToSpawn1.activeSelf && four.enemyToSpawn4.activeSelf && art.arthurToSpawn.activeSelf);
		// The spawn zones are gone after one frame; the earthquake effect and its zone are gone
		// within 0.8 s, and by then Arthur runs and his zone is destroyed.
		Assert.True(one == null && four == null);
		Assert.True(quake.tulsgornobject.activeSelf && quake.CamF_earthquake.enabled);
		Assert.False(quake._CRC3.moveForward || art._arthurRun.startRunArthur);
		StandIn.Seconds(0.8f);
		Assert.False(quake.CamF_earthquake.enabled || quake);
		Assert.True(art._arthurRun.startRunArthur && art == null);
	}

	[Fact]
	public void D8_ArthurRunsToHisSpotsAndDropsTheDynamite() {
		new GameObject("T").AddComponent<Terrain>();
		var run = M<arthurRun>();
		run.gameObject.AddComponent<Animation>();
		// ArthurPos is the script's own transform, so the asserts read its movement from
		// run.transform.
		run.ArthurPos = run.transform;
		run.ArthurTarget.position = new Vector3(10, 0, 0);
		run.ArthurTargetTruck.position = new Vector3(5, 0, 10);
		run.speedTowardsTarget = 5;
		run.ArthurDynamitesLvl5.SetActive(false);
		Frame();
		run.SendMessage("Run_Arthur");
		Assert.Equal("standRunNoAim", run.GetComponent<Animation>().playing);
		// Ten frames of 0.1 s at speed 5 from the origin toward the target at x 10 should leave
		// Arthur at x 5.
		StandIn.Seconds(1);
		Assert.Equal(5, run.transform.position.x, 3);
		Enter(run, "arthur");
		Assert.True(run.ArthurDynamitesLvl5.activeSelf && run.ArthurRifleHandLvl5.activeSelf);
		Assert.False(run.ArthurDynamitesHandLvl5.activeSelf);
		// The truck target at (5,0,10) is next: another second from (5,0,0) moves him 5 units
		// along z to (5,0,5).
		StandIn.Seconds(1);
		Assert.Equal(new Vector3(5, 0, 5), run.transform.position);
		Enter(run, "arthurtruck");
		// After the arthurtruck trigger z stays at 5 for a further second, so he has stopped.
		StandIn.Seconds(1);
		Assert.Equal(5, run.transform.position.z, 3);
		Assert.False(run.ArthurObjectLvl5.activeSelf || run.ArthurRifleHandLvl5.activeSelf);
		// He is placed at a fixed spot at once, and within 0.1 s his Animation is off and a thigh
		// bone has a fixed rotation.
		run.SendMessage("HoldBeforeAnimOff");
		Assert.Equal(new Vector3(193.977f, -0.1f, 458.575f), run.transform.position);
		StandIn.Seconds(0.1f);
		Assert.False(run.GetComponent<Animation>().enabled);
		Assert.Equal(Quaternion.Euler(0.01985168f, 177.5615f, 280), run.ArthurL_Thigh.localRotation);
	}

	[Fact]
	public void D9_EnemyReachingItsPointIdles() {
		Fight("TULSGORN", s => s.isTULSGORN = true);
		E.gameObject.AddComponent<triggerAnimAfterReachTarget>();
		var anim = E.GetComponent<Animation>();
		// Stopped first so the clip read afterwards is the one the trigger started.
		anim.Stop();
		Enter(E, "Untagged");
		Assert.Contains(anim.playing, new[] { "idleStandAiming", "standReload", "idleStandNoAim" });
		Assert.Contains("enemy reached target", Debug.Lines);
	}

	[Fact]
	public void D10_EnemyCameraZoomShowsThePathOnce() {
		var z = M<enemyCameraZoom>();
		var p = z._CRC4 = Player();
		z.CameraPath_enemy.SetActive(false);
		z.CamF_zoom_enemy.enabled = false;
		Frame();
		// A grounded Player enter shows the camera path, stops the player, hides the on-screen GUI
		// and stores GM under Enemy_Zoom.
		p.moveForward = true;
		Enter(z);
		Assert.True(z.CameraPath_enemy.activeSelf && z.CamF_zoom_enemy.enabled);
		Assert.False(p.moveForward || z.OnScreenGUI2.activeSelf);
		Assert.Equal("GM", PlayerPrefs.GetString("Enemy_Zoom"));
		// The zoom is still on at 4.4 s and off by 4.6 s, when the GUI is back and the zone is
		// destroyed.
		StandIn.Seconds(4.4f);
		Assert.True(z.CamF_zoom_enemy.enabled);
		StandIn.Seconds(0.2f);
		Assert.True(z.OnScreenGUI2.activeSelf && z == null);
		Assert.False(z.CamF_zoom_enemy.enabled);
		StandIn.Reset();
		z = M<enemyCameraZoom>();
		z._CRC4 = Player();
		z.CameraPath_enemy.SetActive(false);
		Frame();
		// Not grounded: the enter shows nothing and stores no key, yet the zone is gone after a
		// frame.
		CharacterController.grounded = false;
		Enter(z);
		Frame();
		Assert.False(z || z.CameraPath_enemy.activeSelf || PlayerPrefs.HasKey("Enemy_Zoom"));
	}

	[Fact]
	public void D11_EndingBlowsTheVaultAndDrivesTheTruck() {
		new GameObject("GA").AddComponent<GoogleAnalytics>();
		var f1 = M<finalScene>();
		var f2 = f1._finalScene2 = M<finalScene2>();
		f1._CRCfinal = f2._CRCfinal2 = Player();
		f2._CRCfinal2.transform.position = new Vector3(0, 0, -5);
		f2._GPautentication_final = Play();
		// Filled and disabled so StartTruckMove is what sets the truck going.
		var truck = F(f2._moveTruck);
		truck.enabled = false;
		foreach (var g in new[] { f1.infograf1, f1.infograf2, f2.explosive1, f2.explosive6, f2.infograf3 }) g.SetActive(false);
		Frame();
		Assert.True(f1.lightSpot.activeSelf && f1.cinemaBoom.activeSelf);
		Assert.False(f1.bossFightMusic.activeSelf || f1.infograf1.activeSelf);
		StandIn.Seconds(1);
		Assert.True(f1.infograf1.activeSelf);
		// Enters alternate between the two scripts: second spotlight on, then fire and the second
		// infographic, then spotlight and GUI off.
		Enter(f2);
		Assert.True(f2.lightSpotSecond2.activeSelf);
		Enter(f1);
		Assert.True(f1.putFire.activeSelf && f1.infograf2.activeSelf);
		Assert.False(f1.lightSpot.activeSelf);
		Enter(f2);
		Assert.False(f2.lightSpotSecond2.activeSelf || f2.onScreenGUIfinal.activeSelf);
		// The first explosive shows after 2.05 s but not the sixth; 2.3 s more bring the sixth,
		// the third infographic, the GUI and the achievement_boom report.
		StandIn.Seconds(2.05f);
		Assert.True(f2.explosive1.activeSelf);
		Assert.False(f2.fireDynamite.activeSelf || f2.explosive6.activeSelf);
		StandIn.Seconds(2.3f);
		Assert.True(f2.explosive6.activeSelf && f2.infograf3.activeSelf && f2.onScreenGUIfinal.activeSelf);
		Assert.True(Reported("achievement_boom"));
		// One second later the truck is at z 5 and achievement_gold is reported.
		f2.StartTruckMove();
		StandIn.Seconds(1);
		Assert.Equal(5, truck.transform.position.z, 3);
		Assert.True(Reported("achievement_gold"));
		Assert.Contains("MazeWar - Final scene", GoogleAnalytics.LoggedScreens);
	}

	[Fact]
	public void D11_TruckSceneSeatsThePlayerAndAchievementsAreOnce() {
		// With Ach_gold already stored, StartTruckMove at the end reports nothing.
		PlayerPrefs.SetString("Ach_gold", "aggo");
		var f2 = M<finalScene2>("TARGET_3_collect");
		var p = f2._CRCfinal2 = Player();
		f2.mazeTransform = p.transform;
		f2.mazeController = p.GetComponent<CharacterController>();
		f2._GPautentication_final = Play();
		f2._arthurRun.gameObject.AddComponent<Animation>();
		F(f2._arthurRun);
		f2.cameraFinal.SetActive(false);
		Frame();
		Enter(f2);
		// The final camera is still off at 2.9 s and on by 3.1 s, when the gold is in the truck,
		// the listeners have swapped and the controller is off.
		StandIn.Seconds(2.9f);
		Assert.False(f2.cameraFinal.activeSelf);
		StandIn.Seconds(0.2f);
		Assert.True(f2.cameraFinal.activeSelf && f2.goldInTruck.activeSelf && f2.audioListenerCamera.enabled);
		Assert.False(f2.goldInVault.activeSelf || f2.audioListenerPlayer.enabled || f2.mazeController.enabled);
		// The player rides the truck at a fixed local position, and Arthur is put at the same spot
		// as in D8.
		Assert.Same(f2.truckTransform, p.transform.parent);
		Assert.Equal(new Vector3(-3.479004f, -0.008543074f, 0.3311916f), p.transform.localPosition);
		Assert.Equal(new Vector3(193.977f, -0.1f, 458.575f), f2._arthurRun.ArthurPos.position);
		f2.StartTruckMove();
		Assert.Empty(Social.ReportedProgress);
	}
}
