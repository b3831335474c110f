// Stand-in for the game engine's platform side (UnityEngine): Time, Input (a device the host feeds),
// Screen, PlayerPrefs (in memory), Application, Debug, scene loading, WWW (a real HTTP GET) and the
// Android device's Java bridge. State only, for the scripts and the host to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		public static float time, deltaTime, unscaledTime, unscaledDeltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
		public static int frameCount;
		static float fixedPending;	// scaled time that no fixed step has covered yet
		internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = fixedPending = 0f; timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0; }
		internal static void Advance(float step) {
			frameCount++;
			unscaledDeltaTime = step;
			unscaledTime += step;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		/// <summary>How many fixed steps this frame's scaled time completes: none, one or several.</summary>
		internal static int FixedSteps() {
			int n = 0;
			for (fixedPending += deltaTime; fixedPending >= fixedDeltaTime - 1e-6f; fixedPending -= fixedDeltaTime) n++;
			return n;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}
	/// <summary>
	/// Only None and Escape are defined here, with Unity's values for them; Unity's enum holds many
	/// more keys.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input {
		static readonly List<Touch> current = new List<Touch>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		/// <summary>Host: the touches of the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { current.Clear(); current.AddRange(touches); }
		/// <summary>Host: a key released in the next frame.</summary>
		public static void SetKeyUp(KeyCode key) { keysUp.Add(key); }
		internal static void Clear() { current.Clear(); keysUp.Clear(); }
		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static Touch[] touches { get { return current.ToArray(); } }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	/// <summary>
	/// Values live only in memory for the life of the process and there is no Save, whereas Unity
	/// keeps them on disk between runs.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		static void Forget(string key) { ints.Remove(key); floats.Remove(key); strings.Remove(key); }
		public static void SetInt(string key, int value) { Forget(key); ints[key] = value; }
		public static void SetFloat(string key, float value) { Forget(key); floats[key] = value; }
		public static void SetString(string key, string value) { Forget(key); strings[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return ints.ContainsKey(key) || floats.ContainsKey(key) || strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Forget(key); }
		public static void DeleteAll() { ints.Clear(); floats.Clear(); strings.Clear(); }
	}

	public static class Application {
		public static string version = "1.0";
		public static int targetFrameRate = -1;
		public static bool quit;
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>The tamper check's answer: always false here, so the game's check stays in force.</summary>
		public static bool genuine { get { return false; } }
		public static string persistentDataPath {
			get { string p = Path.Combine(Path.GetTempPath(), "standin-data"); Directory.CreateDirectory(p); return p; }
		}
		internal static void Reset() { version = "1.0"; targetFrameRate = -1; quit = false; OpenedURLs.Clear(); }
		/// <summary>
		/// OpenURL only records the URL and Quit only raises the flag; neither opens a page nor
		/// ends the process as Unity would.
		/// </summary>
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		public static void Quit() { quit = true; }
		public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
		public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
		[Obsolete] public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		[Obsolete] public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		[Obsolete] public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.LoadSceneAsync(index); }
		[Obsolete] public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }
	}

	public static class Debug {
		/// <summary>Every line the game logged, for the host to read.</summary>
		public static readonly List<string> Lines = new List<string>();
		static void Write(string kind, object message) {
			string line = kind + (message == null ? "Null" : message.ToString());
			Lines.Add(line);
			Console.WriteLine(line);
		}
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
	}

	public class AsyncOperation : YieldInstruction {
		internal string scene;
		int frames;
		public bool isDone { get; private set; }
		public float progress { get; private set; }
		/// <summary>
		/// Progress runs 0.3, 0.6 and 0.9 over three calls, and the scene loads on the fourth call;
		/// there is no allowSceneActivation to hold it back.
		/// </summary>
		internal void Advance() {
			if (isDone) return;
			frames++;
			progress = Math.Min(0.9f, frames * 0.3f);
			if (frames < 4) return;
			progress = 1f;
			isDone = true;
			StandIn.pendingLoad = null;
			StandIn.LoadNow(scene);
		}
	}

	public sealed class WWW {
		/// <summary>Host setting: a URL's host name mapped to an address on this machine, with an optional port ("127.0.0.1:8080").</summary>
		public static readonly Dictionary<string, string> HostAddresses = new Dictionary<string, string>();
		readonly Task<string> request;
		string failure;
		public WWW(string url) {
			var uri = new UriBuilder(url);
			if (HostAddresses.TryGetValue(uri.Host, out string address)) {
				var mapped = new Uri("http://" + address);
				uri.Host = mapped.Host;
				if (!mapped.IsDefaultPort) uri.Port = mapped.Port;
			}
			request = Task.Run(async () => {
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }) {
					try { return await client.GetStringAsync(uri.Uri); } catch (Exception e) { failure = e.Message; return ""; }
				}
			});
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.Result; } }
		public string error { get { request.Wait(); return failure; } }
	}

	/// <summary>The Android device's Java bridge: an activity, its package manager, and records of other calls.</summary>
	public class AndroidJavaObject {
		/// <summary>Host setting: the package ids installed on the device.</summary>
		public static readonly List<string> InstalledPackages = new List<string>();
		/// <summary>Every new object and call, for the host to read.</summary>
		public static readonly List<string> Calls = new List<string>();
		internal static void Reset() { InstalledPackages.Clear(); Calls.Clear(); }
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Calls.Add("new " + className); }
		public T Call<T>(string method, params object[] args) {
			Calls.Add(className + "." + method + "(" + string.Join(", ", args) + ")");
			if (method == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			if (method == "getLaunchIntentForPackage")
				return InstalledPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
			// Any other method returns its type's default instead of calling into Java.
			return default(T);
		}
		public void Call(string method, params object[] args) { Calls.Add(className + "." + method + "(" + string.Join(", ", args) + ")"); }
		/// <summary>
		/// Static fields are not read from Java: currentActivity gives a new activity object, a
		/// string field gives back its own name, and any other field gives its type's default.
		/// </summary>
		public T GetStatic<T>(string field) {
			Calls.Add(className + "." + field);
			if (field == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
			return typeof(T) == typeof(string) ? (T)(object)field : default(T);
		}
		public T CallStatic<T>(string method, params object[] args) { return Call<T>(method, args); }
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}
	public static class SceneManager {
		internal static Scene active;
		public static Scene GetActiveScene() { return active; }
		static string Name(int index) { return StandIn.Scenes[index]; }
		public static void LoadScene(int index) { LoadScene(Name(index)); }
		public static void LoadScene(string name) { StandIn.pendingScene = name; }
		public static AsyncOperation LoadSceneAsync(int index) { return LoadSceneAsync(Name(index)); }
		public static AsyncOperation LoadSceneAsync(string name) {
			var op = new AsyncOperation { scene = name };
			StandIn.pendingLoad = op;
			return op;
		}
	}
}
