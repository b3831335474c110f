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
	protected static void Frame(int n = 1) { StandIn.Frames(n); }
}
