/*
 * Tests that each build components in the SceneTest world and drive them with Frame or StandIn
 * time steps, sent messages or simulated touches. They then check scene state, GUI output,
 * PlayerPrefs or Debug log lines. Hit wraps the trigger-entry message so trigger tests read as one
 * call. Asserts on Debug.Lines compare whole lists or look for single entries, so they depend on
 * the log holding only the current fact's lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FirstPartTests : SceneTest {
	/// <summary>
	/// Sends OnTriggerEnter through SendMessage with the object built by Tagged(tag, name). Note
	/// the parameter order, name before tag: the arrow and fall tests rely on it to tell tag checks
	/// from name checks. The component is returned so an assert can chain on it.
	/// </summary>
	static T Hit<T>(T c, string name = "Player", string tag = "Untagged") where T : Component {
		c.gameObject.SendMessage("OnTriggerEnter", Tagged(tag, name));
		return c;
	}

	[Fact]
	public void A1_CameraCullingSetsLayerDistances() {
		// The Camera is added after CameraCulling exists, so the one Frame is what lets the
		// culling setup reach it.
		var cam = Make<CameraCulling>().gameObject.AddComponent<Camera>();
		Frame();
		// Of the 32 per-layer distances, layers 22 to 25 get 20, 30, 45 and 65, while layers 21
		// and 26 stay 0. In Unity, 0 means no per-layer limit.
		Assert.Equal(new float[] { 0, 20, 30, 45, 65, 0 }, cam.layerCullDistances.Skip(21).Take(6));
		Assert.Equal(32, cam.layerCullDistances.Length);
	}

	[Fact]
	public void A2_CombineMeshMergesOwnAndChildMeshes() {
		var cm = Make<CombineMesh>();
		var own = cm.GetComponent<MeshFilter>();
		// The original mesh reference is kept so the test can prove the filter ends up with a new
		// combined mesh rather than the old one.
		Mesh ownMesh = own.sharedMesh = new Mesh(), childMesh = new Mesh();
		var child = new GameObject("part");
		child.transform.parent = cm.transform;
		child.transform.position = new Vector3(1, 2, 3);
		child.AddComponent<MeshFilter>().sharedMesh = childMesh;
		Frame();
		var combined = own.mesh.combined;
		Assert.NotSame(ownMesh, own.mesh);
		Assert.Equal(new[] { ownMesh, childMesh }, combined.Select(c => c.mesh));
		// m23 is the z translation of the second CombineInstance matrix; it is 3 because the child
		// sits at (1, 2, 3).
		Assert.Equal(3f, combined[1].transform.m23);
		// After merging, the child is switched off while the root stays active, so the parts are
		// not drawn twice.
		Assert.False(child.activeSelf);
		Assert.True(cm.gameObject.activeSelf);
	}

	[Fact]
	public void A3_FpsCounterShowsAverageEveryInterval() {
		var text = Make<FPScounter>().gameObject.AddComponent<GUIText>();
		StandIn.Frame(0.25f);
		Assert.Equal("", text.text);
		StandIn.Frame(0.5f);
		// The display changes per interval rather than cumulatively. For example, the last step is
		// one 0.5 s frame, which gives 1 / 0.5 = 2.00.
		Assert.Equal("3.00", text.text);
		StandIn.Frame(0.5f);
		Assert.Equal("2.00", text.text);
		// Without a GUIText the counter logs the message and disables itself instead of failing
		// every frame.
		var bare = Make<FPScounter>();
		Frame();
		Assert.Contains("FramesPerSecond needs a GUIText component!", Debug.Lines);
		Assert.False(bare.enabled);
	}

	[Fact]
	public void A4_GUIscriptInfoUntilFirstTouchThenButtonAlpha() {
		var gs = Make<GUIscript>();
		var voice = gs.gameObject.AddComponent<AudioSource>();
		// The zone spans 0..100 on both axes, so a touch at (50, 50) falls inside it and one at
		// (500, 500) falls outside.
		gs.touchZone2 = new Rect(0, 0, 100, 100);
		Frame();
		Assert.Contains(gs.infoTexture, GUI.Drawn);
		Assert.Equal(0.2f, GUI.color.a);
		// A Moved touch does not dismiss the info screen; only a Began phase does, as the next two
		// frames show.
		Input.SetTouches(new Touch { position = new Vector2(50, 50), phase = TouchPhase.Moved });
		Frame();
		Assert.True(gs.infoscreen);
		Input.SetTouches(new Touch { position = new Vector2(50, 50), phase = TouchPhase.Began });
		Frame();
		Assert.False(gs.infoscreen);
		// The hello clip plays once, when the info screen closes. The later touch outside the zone
		// does not replay it, which is what Assert.Single checks.
		Assert.Equal(new[] { gs.hello }, voice.played);
		// Alpha is 0.4 while a touch lands inside touchZone2 and falls back to 0.2 for a touch
		// outside it.
		Assert.Equal(0.4f, GUI.color.a);
		GUI.Drawn.Clear();
		Input.SetTouches(new Touch { position = new Vector2(500, 500), phase = TouchPhase.Began });
		Frame();
		Assert.Empty(GUI.Drawn);
		Assert.Single(voice.played);
		Assert.Equal(0.2f, gs.alpha);
		// The click at (20, 20) hits the image button and the one at (20, 80) hits the text
		// button, and the log keeps that order.
		GUI.Click(new Vector2(20, 20));
		Frame();
		GUI.Click(new Vector2(20, 80));
		Frame();
		Assert.Equal(new[] { "Clicked the button with an image", "Clicked the button with text" }, Debug.Lines);
	}

	[Fact]
	public void A5_ObjectLabelShowsSavedTimeAndFollowsTarget() {
		// ObjectLabel projects through the camera tagged MainCamera, so one must exist before the
		// labels start.
		new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();
		// The label named GUIText3 reads this Level2 key. GUIText1 has no saved key and falls back
		// to "0:00:00", while other names get an empty string.
		PlayerPrefs.SetString("0HScoreStringLevel2", "1:23:45");
		var label = Make<ObjectLabel>("GUIText3");
		var empty = Make<ObjectLabel>("GUIText1");
		var other = Make<ObjectLabel>("Label");
		label.target.position = new Vector3(0, 0, 10);
		Frame();
		var text = label.GetComponent<GUIText>();
		Assert.Equal("1:23:45", text.text);
		Assert.Equal(70, text.fontSize);
		Assert.Equal("0:00:00", empty.GetComponent<GUIText>().text);
		Assert.Equal("", other.GetComponent<GUIText>().text);
		// The expected y is the viewport centre raised by 0.05 / tan(30°), and z is the target's
		// distance of 10.
		Near(new Vector3(0.5f, 0.5f + 0.05f / Mathf.Tan(30 * Mathf.Deg2Rad), 10), label.transform.position);
		label.target.position = new Vector3(100, 0, 10);
		Frame();
		// Without clamping, x leaves the 0..1 viewport range; with clampToScreen it stops at 0.95.
		Assert.True(label.transform.position.x > 1);
		label.clampToScreen = true;
		Frame();
		Assert.Equal(0.95f, label.transform.position.x);
		// A target behind the camera (z = -5) leaves the label at the viewport centre with z = 1.
		label.target.position = new Vector3(0, -1, -5);
		Frame();
		Near(new Vector3(0.5f, 0.5f, 1), label.transform.position);
		// After the screen shrinks, the new label gets font size 30 while the existing one keeps
		// 70, so the size is chosen when a label starts, not every frame.
		Screen.width = 480; Screen.height = 320;
		var small = Make<ObjectLabel>("GUIText2");
		Frame();
		Assert.Equal(new[] { 70, 30 }, new[] { text.fontSize, small.GetComponent<GUIText>().fontSize });
	}

	[Fact]
	public void StarRatingShowsTheSavedScoreBand() {
		// The score is saved under the Level1 key, and a StarRating named L2 reads it. A score of
		// 250 selects StarGold2 and 0 selects StarGold0.
		PlayerPrefs.SetFloat("0HScoreLevel1", 250);
		var stars = Make<StarRating>("L2");
		stars.Star.AddComponent<Renderer>();
		Frame();
		Assert.Same(stars.StarGold2, stars.Star.GetComponent<Renderer>().material.mainTexture);
		PlayerPrefs.SetFloat("0HScoreLevel1", 0);
		stars = Make<StarRating>("L2");
		stars.Star.AddComponent<Renderer>();
		Frame();
		Assert.Same(stars.StarGold0, stars.Star.GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void A7_TriggerHappyEndOnAnyEntry() {
		var end = Make<TriggerHappyEnd>();
		Frame();
		Assert.False(end.HappyEndingStart);
		// The collider is named Rock, not Player, so any entering object starts the happy ending.
		Assert.True(Hit(end, "Rock").HappyEndingStart);
	}

	[Fact]
	public void A8_ArrowHidesOnlyForPlayerTag() {
		var a = Make<arrow_0>();
		// A collider named Player but tagged Enemy leaves the arrow visible; only the Player tag
		// hides it.
		Hit(a, "Player", "Enemy");
		Assert.True(a.arrow.activeSelf);
		Hit(a, "x", "Player");
		Assert.False(a.arrow.activeSelf);
	}

	[Fact]
	public void A9_CountGameObjectLogsActiveRedGems() {
		// The inactive red gem and the blue gem are both excluded, which leaves a count of 2.
		new GameObject("g1") { tag = "gem_red" };
		new GameObject("g2") { tag = "gem_red" };
		new GameObject("g3") { tag = "gem_red" }.SetActive(false);
		new GameObject("g4") { tag = "gem_blue" };
		Make<countGameObject>();
		Frame();
		Assert.Equal(new[] { "Gems number: 2" }, Debug.Lines);
	}

	[Fact]
	public void A10_FallPutsPlayerAtSpawn() {
		var f = Make<fall>();
		f.spawnPoint.position = new Vector3(1, 2, 3);
		f.spawnPoint.rotation = Quaternion.Euler(0, 90, 0);
		var go = new GameObject("Player");
		var other = new GameObject("Enemy") { tag = "Player" };
		f.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<BoxCollider>());
		// Only the collider named Player is moved; the one merely tagged Player stays at the
		// origin. The check is by name, unlike arrow_0.
		f.gameObject.SendMessage("OnTriggerEnter", go.AddComponent<BoxCollider>());
		Assert.Equal(new Vector3(1, 2, 3), go.transform.position);
		Assert.Equal(f.spawnPoint.rotation, go.transform.rotation);
		Assert.Equal(Vector3.zero, other.transform.position);
	}

	[Fact]
	public void A11_GhostCullingFollowsVisibility() {
		var g = Make<ghostCulling>();
		Frame();
		// The ghost starts disabled and then follows each visibility message. The log records
		// "inVISIBLE" for the start as well as for the later hide.
		Assert.False(g.GhostForCulling.enabled);
		g.gameObject.SendMessage("OnBecameVisible");
		Frame();
		Assert.True(g.GhostForCulling.enabled);
		g.gameObject.SendMessage("OnBecameInvisible");
		Frame();
		Assert.False(g.GhostForCulling.enabled);
		Assert.Equal(new[] { "inVISIBLE ghost", "VISIBLE ghost", "inVISIBLE ghost" }, Debug.Lines);
	}

	[Fact]
	public void A12_GodsrayDestroyedOnEntry() {
		var go = Hit(Make<godsray>(), "Rock").gameObject;
		Assert.True(go);
		Frame();
		// Unity's Destroy takes effect at the end of the frame, so the object still exists until
		// Frame runs.
		Assert.False(go);
	}

	[Fact]
	public void A13_IntroTextureInsetFromScreen() {
		var tex = Make<introtexture>().gameObject.AddComponent<GUITexture>();
		Frame();
		Rect r = tex.pixelInset;
		// Each inset value is rounded to two decimals before comparing, to absorb float error.
		Assert.Equal(new[] { -149.88f, 150f, 767.85f, 384f }, new[] { r.x, r.y, r.width, r.height }.Select(v => MathF.Round(v, 2)));
	}

	[Fact]
	public void A14_RotateGemAchvSpinsAboutLocalZ() {
		var r = Make<rotateGemAchv>();
		r.transform.rotation = Quaternion.Euler(0, 90, 0);
		StandIn.Seconds(0.5f);
		// Half a second adds 10° about the local z axis, which means 20° per second applied after
		// the existing 90° yaw.
		Assert.True(Quaternion.Angle(Quaternion.Euler(0, 90, 10), r.transform.rotation) < 0.01f);
	}

	[Fact]
	public void A15_WrongWayTriggerEnablesPoint() {
		var w = Make<wrongwaytrigger>();
		// Point shares the trigger's object and starts disabled, so the hit is what enables it.
		var p = w.gameObject.AddComponent<Point>();
		p.enabled = false;
		Hit(w, "Rock");
		Assert.True(p.enabled);
		Hit(Make<wrongwaytrigger>());
		// A trigger without a Point gets a NullReferenceException, which surfaces as a logged
		// error line rather than a thrown test failure.
		Assert.Contains(Debug.Lines, l => l.StartsWith("Error: NullReferenceException"));
	}
}
