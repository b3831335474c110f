using System;
using UnityEngine;
using Xunit;

public abstract class Rig : SceneTest {
	// Make<T>, with the blank game scripts that the fill hands it kept inactive (they still receive messages)
	protected static T M<T>(string name = null) where T : Component { return F(new GameObject(name ?? typeof(T).Name).AddComponent<T>()); }
	protected static T F<T>(T c) where T : Component {
		StandIn.Fill(c).gameObject.SetActive(true);
		foreach (var f in c.GetType().GetFields()) if (f.GetValue(c) is MonoBehaviour m && m.name == f.Name) m.gameObject.SetActive(false);
		return c;
	}
	protected static Collider Tagged(string tag, string name = null) {
		var c = new GameObject(name ?? tag).AddComponent<BoxCollider>();
		c.tag = tag;
		return c;
	}
	protected static void Enter(Component c, string tag = "Player", string name = null) { c.SendMessage("OnTriggerEnter", Tagged(tag, name)); }
	protected static CameraRelativeControl Player() {
		var p = Make<CameraRelativeControl>("Character");
		p.tag = "Player";
		p.character.enabled = false;
		p.gameObject.AddComponent<CharacterController>();
		p._musicSwitcherWalk.gameObject.AddComponent<AudioSource>();
		return p;
	}
	protected static GPautentication Play() { return Make<GPautentication>(); }
	protected static bool Reported(string id) { return Social.ReportedProgress.Exists(p => p.Key == id && p.Value == 100); }
}

public class CombatTests : Rig {
	CameraRelativeControl P; GUIscript2 G; musicSwitcher Mu; EnemySight S; animEnemy E;

	// an enemy (sight on its root named after its kind, animEnemy on its body) facing the player 5 units away
	void Fight(string name, Action<EnemySight> kind, float z = 5) {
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
		S.EnemyTransformParent = S.character.transform; S.col.radius = 10; S.col.enabled = S.character.enabled = false;
		E._EnemySight = S; E._CRC = P; E.MazeCharacter = P.gameObject; E.MazePlayer = P.transform; E._musicSwitcher2 = Mu; E._GUIscript2 = G;
		S._GUI_healthbar_tulsgorn = F(E._GUI_healthbar_tulsgorn);
		S._GUI_healthbar_arkhan = F(E._GUI_healthbar_arkhan);
		S._GUI_healthbar_pirate = F(E._GUI_healthbar_pirate);
		S._GUI_healthbar_pirateboss = F(E._GUI_healthbar_pirateboss);
		S._GUI_healthbar_boss = F(E._GUI_healthbar_boss);
		EnemySight.isSomeTulsgornActive = false;
		Frame();
	}

	[Fact]
	public void D1_EnemySightSeesThePlayerAndShoots() {
		Fight("TULSGORN", s => s.isTULSGORN = true);
		var bar = S._GUI_healthbar_tulsgorn._healthbar_tulsgorn;
		bar.SetActive(false);
		P.moveForward = true;
		S.SendMessage("OnTriggerStay", P.character);
		Frame();
		Assert.True(S.isMazeVisible && S._shootmode.activeSelf && EnemySight.isSomeTulsgornActive && bar.activeSelf);
		Assert.Equal(13f, S.distFromMazeValue);
		Assert.False(P.moveForward);
		Assert.Equal("standShootSecondary", E.GetComponent<Animation>().playing);
		S.SendMessage("OnTriggerExit", P.character);
		Assert.False(S.isMazeVisible || S._shootmode.activeSelf || bar.activeSelf);
	}

	[Fact]
	public void D1_ArkhanRunsToThePlayerThenMelees() {
		Fight("ARKHAN", s => s.isARKHAN = true);
		S.speedTowardsMaze = 4;
		S.SendMessage("OnTriggerStay", P.character);
		Frame();
		Assert.True(S.isMazeVisible && S.runTowardsMaze);
		Assert.False(S._GUI_healthbar_arkhan._healthbar_arkhan.activeSelf);
		Assert.Equal("standRunNoAim", E.GetComponent<Animation>().playing);
		Frame(80);
		Assert.True(S.isMeleeAttack && !S.runTowardsMaze && S._GUI_healthbar_arkhan._healthbar_arkhan.activeSelf);
		Assert.InRange(Vector3.Distance(S.character.transform.position, P.transform.position), 1.5f, 1.8f);
		Assert.NotSame(G.healthbar_0hit, G.healthbar.sprite);
		Assert.Contains(Mu.clipAudioMelee_Tulsgorn, Mu.audioSourceVoices.played);
	}

	[Fact]
	public void D1_SightRulesForMeleeAndGround() {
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
	}

	[Fact]
	public void D2_AnimEnemyCountsHitsOnTheBarAndHitsThePlayer() {
		PlayerPrefs.SetString("Weapon_Rifle", "r");
		Fight("TULSGORN", s => s.isTULSGORN = true);
		var bar = S._GUI_healthbar_tulsgorn;
		E.SendMessage("Tulsgorn_Change_Healthbar");
		E.SendMessage("Tulsgorn_Change_Healthbar");
		Assert.Same(bar.healthbar_tulsgorn_4hit, bar.healthbar_tulsgorn.sprite);
		S.isMazeVisible = true;
		E.SendMessage("EnemyStandShootSecondary");
		Assert.True(E.enemyMuzzle.activeSelf);
		Assert.Same(G.healthbar_1hit, G.healthbar.sprite);
		Assert.Contains(Mu.clipAudioShotgunShot_Tulsgorn, Mu.audioSourceVoices.played);
		S.isMeleeAttack = true;
		E.SendMessage("MeleeAttack");
		Assert.Same(G.healthbar_2hit, G.healthbar.sprite);
		Assert.Contains(Mu.clipAudioMelee_Tulsgorn, Mu.audioSourceVoices.played);
		Assert.Empty(Debug.Lines.FindAll(l => l.Contains("receiver")));
	}

	[Fact]
	public void D2_AnimEnemyHitAndDeathByKind() {
		Fight("TULSGORN", s => s.isTULSGORN = true);
		E.SendMessage("Enemy_Hit_Ground");
		Assert.True(E.enemyDead);
		Assert.Equal("hitTheFloorFront", E.GetComponent<Animation>().playing);
		Assert.Contains(Mu.clipAudioHitScream_EnemyTulsgorn, Mu.audioSourceVoices.played);
		StandIn.Seconds(1.05f);
		Assert.True(E.bloodAfterDeath.activeSelf);
		StandIn.Seconds(3);
		Assert.True(E == null);
		StandIn.Reset();
		Fight("PIRATE_RAGDOLL", s => s.isPIRATE_SMALL = true);
		S.runTowardsMaze = true;
		E.SendMessage("Enemy_Hitted");
		Assert.True(E.enemyHitted);
		Assert.False(S.runTowardsMaze);
		Assert.Contains(E.GetComponent<Animation>().playing, new[] { "getHitHeavyLeft", "getHitHeavyRight", "getHitHeavyFront" });
		StandIn.Seconds(1.05f);
		Assert.False(E.enemyHitted);
		E.bloodAfterDeath.SetActive(false);
		E.SendMessage("Enemy_Hit_Ground");
		Assert.False(E.GetComponent<Animation>().enabled || E.GetComponent<Animation>().isPlaying);
		StandIn.Seconds(1.05f);
		Assert.False(E.bloodAfterDeath.activeSelf);
		StandIn.Seconds(2);
		Assert.True(E == null);
	}

	ShootEnemy Gun(string weapon, string name = "TULSGORN") {
		if (weapon != null) PlayerPrefs.SetString(weapon, "w");
		Fight(name, s => s.isTULSGORN = true);
		var se = F(S.gameObject.AddComponent<ShootEnemy>());
		foreach (var a in new MonoBehaviour[] { se._animRifle, se._animHowitzer }) {
			a.gameObject.AddComponent<Animator>();
			a.gameObject.SetActive(true);
		}
		se._EnemySightScript = S; se._musicSwitcher = Mu; se.EnemyCharacterAnim = E.gameObject;
		var cam = new GameObject("Cam").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		foreach (var g in new[] { se.fireMuzzle, se.fireMuzzle_Gun, se.bulletImpact, se.explosion_Howitzer }) g.SetActive(false);
		S.isMazeVisible = true;
		Frame();
		return se;
	}
	static void Tap(float x = 640) { Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(x, 360) }); Frame(); }

	[Fact]
	public void D3_ShootEnemyTapFiresTheRifleUntilTheKill() {
		var se = Gun("Weapon_Rifle");
		var bar = S._GUI_healthbar_tulsgorn;
		var shots = se._animRifle.GetComponent<Animator>().history;
		Tap();
		Assert.Equal(new[] { "MachineGin_shoot" }, shots);
		Assert.True(se.fireMuzzle.activeSelf && se.bulletImpact.activeSelf);
		Assert.Contains(Mu.clipAudioRifleShot, Mu.audioSourceVoices.played);
		Assert.Same(bar.healthbar_tulsgorn_2hit, bar.healthbar_tulsgorn.sprite);
		Tap();
		Assert.Single(shots);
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
		Tap();
		Assert.Equal(3, shots.Count);
	}

	[Fact]
	public void D3_HowitzerShellKillsOnArrival() {
		var se = Gun("Weapon_Howitzer");
		Tap();
		Assert.Equal(new[] { "rpg_shoot" }, se._animHowitzer.GetComponent<Animator>().history);
		Assert.Contains(Mu.clipAudioHowitzerStart, Mu.audioSourceVoices.played);
		Assert.NotNull(GameObject.Find("projectile(Clone)"));
		Assert.False(E.enemyDead);
		Enter(se, "projectile");
		Frame();
		Assert.True(E.enemyDead && se.explosion_Howitzer.activeSelf);
		Assert.Contains(Mu.clipAudioHowitzerBoom, Mu.audioSourceVoices.played);
		Assert.Null(GameObject.Find("projectile(Clone)"));
	}

	[Fact]
	public void D3_D4_TapsThatDoNotFire() {
		var se = Gun("Weapon_Gun");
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
		se = Gun(null);
		Tap();
		Assert.False(se.bulletImpact.activeSelf);
		Assert.Empty(Mu.audioSourceVoices.played);
		StandIn.Reset();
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
		StandIn.Seconds(0.6f);
		Assert.False(one.fireMuzzle.activeSelf);
	}

	[Fact]
	public void D5_WeaponAnimationsPlay() {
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
		Assert.Equal(new[] { "Gun_shoot" }, gun.anim4.history);
		Assert.Equal(new[] { "MachineGin_shoot" }, rifle.anim3.history);
		Assert.Equal(new[] { "rpg_shoot" }, how.animHo.history);
		Assert.Equal("shot", sg.animSh.playing);
		Assert.Equal(new[] { "shot", "reload" }, mg.animMi.history);
		mg.SendMessage("MinigunAnimationStop");
		Assert.False(mg.animMi.isPlaying);
	}
}
