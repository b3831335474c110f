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
}
