// Stand-in for the game engine's player loop (UnityEngine): the host runs frames with StandIn.Frame,
// which calls the scripts' message methods, steps coroutines, and carries out Destroy and
// scene loads. StandIn.Fill is the host's scene-load helper. Nothing is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class StandIn {
		internal static readonly object NoArg = new object();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Behaviour> fresh = new List<Behaviour>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> endOfFrame = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static string pendingScene;
		internal static AsyncOperation pendingLoad;

		/// <summary>The build settings: scene names by build index.</summary>
		public static List<string> Scenes = new List<string>();
		/// <summary>Called with the scene's name when the game loads a scene, so the host can build its objects.</summary>
		public static Action<string> SceneLoaded;

		/// <summary>Forgets every object and all static engine state, as a fresh start of the player.</summary>
		public static void Reset() {
			objects.Clear(); fresh.Clear(); destroys.Clear(); endOfFrame.Clear();
			pendingScene = null; pendingLoad = null; Scenes = new List<string>(); SceneLoaded = null;
			SceneManager.active = new Scene(); Time.Reset(); Input.Clear(); PlayerPrefs.DeleteAll(); Debug.Lines.Clear();
			Screen.width = 1280; Screen.height = 720; Application.Reset(); GUI.Reset(); AudioListener.Reset();
			QualitySettings.Reset(); Physics.gravity = new Vector3(0, -9.81f, 0); CharacterController.Reset();
			AndroidJavaObject.Reset(); WWW.HostAddresses.Clear(); Random.InitState(0);
			Advertisements.Advertisement.Ready = true; Advertisements.Advertisement.Result = Advertisements.ShowResult.Finished;
			Advertisements.Advertisement.Shown.Clear(); UltimateJoystick.Positions.Clear(); global::Firebase.RemoteConfig.FirebaseRemoteConfig.Reset();
			Social.ReportedProgress.Clear(); Social.ReportedScores.Clear(); Social.Active = new SocialPlatforms.Local(); global::GooglePlayGames.PlayGamesPlatform.Reset();
			GoogleAnalytics.LoggedScreens.Clear(); GoogleAnalytics.instance = null; AndroidNativeAudio.Reset(); LocalizationSupport.Reset();
			AdmobVNTIS.BannerShown = AdmobVNTIS_Interstitial.Loaded = false;
			AdmobVNTIS.BannerShowCalls = AdmobVNTIS.BannerHideCalls = AdmobVNTIS_Interstitial.LoadCalls = AdmobVNTIS_Interstitial.ShowCalls = 0;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }
		internal static void Added(Component c) {
			if (c is Behaviour b) fresh.Add(b);
		}

		/// <summary>Runs one frame of the player loop with the given step in seconds.</summary>
		public static void Frame(float step = 1f / 60f) {
			Time.Advance(step);
			Awaken();
			var live = Behaviours();
			foreach (Behaviour b in live) if (b.isActiveAndEnabled && !b.started) { b.started = true; Coroutined(b, Call(b, "Start")); }
			live = Behaviours().Where(b => b.started).ToList();
			float frameDelta = Time.deltaTime;
			for (int n = Time.FixedSteps(); n > 0; n--) { Time.deltaTime = Time.fixedDeltaTime; Each(live, "FixedUpdate"); }
			Time.deltaTime = frameDelta;
			Each(live, "Update");
			foreach (MonoBehaviour m in live.OfType<MonoBehaviour>()) foreach (Coroutine c in m.routines.ToList()) c.Step(false);
			Each(live, "LateUpdate");
			// Unlike Unity, which may call OnGUI several times a frame, once per GUI event such as
			// layout and repaint, this stub calls it once per frame after LateUpdate.
			Each(live, "OnGUI");
			foreach (Coroutine c in endOfFrame.ToList()) { endOfFrame.Remove(c); c.Step(true); }
			foreach (var d in destroys.ToList()) if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingLoad != null) pendingLoad.Advance();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
			Input.Clear();
			GUI.click = null;
		}
		/// <summary>Runs n frames of the given step.</summary>
		public static void Frames(int n, float step = 1f / 60f) { for (int i = 0; i < n; i++) Frame(step); }
		/// <summary>Runs frames of the given step until the given seconds have passed (unscaled, so a pause ends too).</summary>
		public static void Seconds(float seconds, float step = 0.1f) {
			float end = Time.unscaledTime + seconds - 0.0001f;
			while (Time.unscaledTime < end) Frame(step);
		}

		static List<Behaviour> Behaviours() {
			return objects.Where(g => !g.destroyed).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => !b.destroyed).ToList();
		}
		static void Awaken() {
			foreach (Behaviour b in fresh.ToList())
				if (!b.destroyed && b.gameObject.activeInHierarchy) { fresh.Remove(b); Activate(b); }
		}
		internal static void Activate(Behaviour b) {
			if (!b.awoken) {
				if (!b.gameObject.activeInHierarchy || fresh.Contains(b)) return;
				b.awoken = true;
				// Unity runs only Start as a coroutine, not Awake or OnEnable; here an Awake or
				// OnEnable that returns an IEnumerator is started as one all the same.
				Coroutined(b, Call(b, "Awake"));
			}
			if (b.isActiveAndEnabled) Coroutined(b, Call(b, "OnEnable"));
		}
		static void Each(List<Behaviour> live, string message) {
			foreach (Behaviour b in live) if (b.isActiveAndEnabled) Call(b, message);
		}
		static void Coroutined(Behaviour b, object result) {
			if (result is IEnumerator e && b is MonoBehaviour m) Start(m, e);
		}

		static MethodInfo[] Find(Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo[] found)) {
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}
		static MethodInfo Receiver(Type type, string name, object arg) {
			MethodInfo[] found = Find(type, name);
			if (arg != NoArg) {
				MethodInfo one = found.FirstOrDefault(m => m.GetParameters().Length == 1 && Accepts(m.GetParameters()[0].ParameterType, arg));
				if (one != null) return one;
			}
			return found.FirstOrDefault(m => m.GetParameters().Length == 0);
		}
		static bool Accepts(Type p, object arg) { return arg == null ? !p.IsValueType : p.IsInstanceOfType(arg); }
		/// <summary>Calls a script's method; as the engine does, an exception is logged and play goes on.</summary>
		static object Run(MethodInfo m, object target, object arg) {
			try {
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
				return null;
			}
		}
		internal static void LogException(Exception e) {
			// Unity logs an uncaught script exception whole, as an exception entry; this stub
			// writes one error line of type name, message and the first stack line.
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
		}
		/// <summary>Calls a message method without argument; null when the script has none.</summary>
		internal static object Call(Behaviour b, string name) {
			MethodInfo m = Receiver(b.GetType(), name, NoArg);
			return m == null ? null : Run(m, b, null);
		}
		internal static object Invoke(MonoBehaviour b, string name, object arg) {
			MethodInfo m = Receiver(b.GetType(), name, arg);
			if (m == null) { Debug.LogError("Trying to call method " + b.GetType().Name + "." + name + " but it does not exist."); return null; }
			return Run(m, b, arg);
		}
		internal static void Send(IEnumerable<GameObject> targets, string name, object arg, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject go in targets.ToList())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
					if (b.destroyed) continue;
					MethodInfo m = Receiver(b.GetType(), name, arg);
					if (m == null) continue;
					received = true;
					Coroutined(b, Run(m, b, arg));
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine) {
			var c = new Coroutine(owner, routine);
			owner.routines.Add(c);
			c.Step(false);
			return c;
		}
		internal static void AtEndOfFrame(Coroutine c) { endOfFrame.Add(c); }

		internal static void ScheduleDestroy(Object obj, float at) { destroys.Add(new KeyValuePair<Object, float>(obj, at)); }
		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList()) DestroyNow(c);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			} else if (obj is Component c) {
				if (c is Behaviour b) {
					bool wasActive = b.isActiveAndEnabled;
					b.StopRoutines();
					if (wasActive) Call(b, "OnDisable");
					if (b.awoken) Call(b, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else obj.destroyed = true;
		}

		internal static void LoadNow(string scene) {
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			SceneManager.active = new Scene { name = scene, buildIndex = Scenes.IndexOf(scene) };
			SceneLoaded?.Invoke(scene);
		}

		/// <summary>
		/// The scene-load helper: fills the component's unset public and [SerializeField] reference fields with
		/// blank objects, as a scene load hands a script its Inspector references. Returns the component.
		/// </summary>
		public static T Fill<T>(T component) where T : Component {
			for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.IsLiteral) continue;
					object v = f.GetValue(component);
					if (f.FieldType.IsArray) {
						Type e = f.FieldType.GetElementType();
						if (v != null || !typeof(Object).IsAssignableFrom(e)) continue;
						Array a = Array.CreateInstance(e, 2);
						for (int i = 0; i < 2; i++) a.SetValue(Blank(e, f.Name + i), i);
						f.SetValue(component, a);
					} else if (typeof(Object).IsAssignableFrom(f.FieldType) && (Object)v == null) {
						f.SetValue(component, Blank(f.FieldType, f.Name));
					}
				}
			return component;
		}
		static Object Blank(Type type, string name) {
			if (type == typeof(GameObject) || type == typeof(Object)) return new GameObject(name);
			if (typeof(Component).IsAssignableFrom(type)) {
				if (type.IsAbstract) return null;
				var go = new GameObject(name);
				return type == typeof(Transform) ? go.transform : go.AddComponent(type);
			}
			if (type.IsAbstract) return null;
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitWhile : IEnumerator {
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public object Current { get { return null; } }
		public bool MoveNext() { return predicate(); }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		float resumeAt = float.MinValue;
		int resumeFrame;
		object waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
		internal void Stop() { done = true; owner.routines.Remove(this); }

		internal void Step(bool endOfFrame) {
			if (done) return;
			if (!endOfFrame) {
				if (waitFor is WaitForEndOfFrame) return;
				if (Time.time < resumeAt || Time.frameCount < resumeFrame) return;
				if (waitFor is Coroutine c && !c.done) return;
				if (waitFor is AsyncOperation op && !op.isDone) return;
				if (waitFor is WWW w && !w.isDone) return;
			}
			waitFor = null;
			resumeAt = float.MinValue;
			bool more;
			try { more = routine.MoveNext(); } catch (Exception e) { StandIn.LogException(e); more = false; }
			if (!more) { Stop(); return; }
			object y = routine.Current;
			if (y is WaitForSeconds s) resumeAt = Time.time + s.seconds;
			else if (y is WaitForEndOfFrame) { waitFor = y; StandIn.AtEndOfFrame(this); }
			else if (y is IEnumerator inner) waitFor = StandIn.Start(owner, inner);
			else waitFor = y;
			resumeFrame = Time.frameCount + 1;
		}
	}
}
