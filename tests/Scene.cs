using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the stand-in engine afresh and builds its scene from the game's components.</summary>
public abstract class SceneTest {
	protected SceneTest() { StandIn.Reset(); }

	/// <summary>A new object holding the component, its Inspector references filled with blanks as a scene load would.</summary>
	protected static T Make<T>(string name = null) where T : Component {
		return StandIn.Fill(new GameObject(name ?? typeof(T).Name).AddComponent<T>());
	}
	/// <summary>Make, with the blank game scripts that filled the component's fields kept inactive, so their own Awake and Start do not run.</summary>
	internal static T Mk<T>(string name = null) where T : Component { return Quiet(Make<T>(name)); }
	internal static T Quiet<T>(T c) where T : Component {
		foreach (var f in c.GetType().GetFields())
			if (f.FieldType.Assembly == typeof(GUI_Controller).Assembly && f.GetValue(c) is Component b && b != null && b.name == f.Name) b.gameObject.SetActive(false);
		return c;
	}
	protected static void Frame(int n = 1) { StandIn.Frames(n); }
	/// <summary>A collider with the tag, to enter a trigger with as the engine would.</summary>
	protected static Collider Tagged(string tag = "Player", string name = null) {
		var c = new GameObject(name ?? tag).AddComponent<BoxCollider>();
		c.tag = tag;
		return c;
	}
	protected static void Near(Vector3 want, Vector3 got, float e = 1e-3f) { Assert.True((want - got).magnitude < e, want + " != " + got); }
}
