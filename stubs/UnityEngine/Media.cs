// Stand-in for the game engine's pictures, sound and animation (UnityEngine): renderers, materials,
// meshes, textures, lights, terrain, quality, audio, legacy animation, Animator and the legacy GUI.
// State only: nothing is drawn, played or animated; the scripts and the host read the state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
	}
	public class Renderer : Component {
		bool isEnabled = true;
		Material shared, own;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public Material material {
			get { if (own == null) own = shared == null ? new Material() : new Material(shared); return own; }
			set { shared = value; own = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class Mesh : Object {
		public CombineInstance[] combined = new CombineInstance[0];
		public void CombineMeshes(CombineInstance[] combine) { combined = combine.ToArray(); }
	}
	public struct CombineInstance {
		public Mesh mesh { get; set; }
		public Matrix4x4 transform { get; set; }
	}
	public class MeshFilter : Component {
		public Mesh sharedMesh;
		public Mesh mesh { get { if (sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; } set { sharedMesh = value; } }
	}
	public class Texture : Object {
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
	}
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture2D : Texture {
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		/// <summary>
		/// An empty body: no pixels are read into the texture here, unlike Unity, which copies them
		/// from the active render target.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		/// <summary>A blank PNG of the texture's size: a valid file with every pixel black.</summary>
		public byte[] EncodeToPNG() {
			var raw = new List<byte>();
			for (int y = 0; y < height; y++) { raw.Add(0); raw.AddRange(new byte[width * 3]); }
			var png = new List<byte> { 137, 80, 78, 71, 13, 10, 26, 10 };
			var header = new List<byte>();
			header.AddRange(BigEndian(width)); header.AddRange(BigEndian(height));
			header.AddRange(new byte[] { 8, 2, 0, 0, 0 });
			Chunk(png, "IHDR", header.ToArray());
			var z = new System.IO.MemoryStream();
			using (var zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) zs.Write(raw.ToArray(), 0, raw.Count);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static void Chunk(List<byte> png, string type, byte[] data) {
			png.AddRange(BigEndian(data.Length));
			var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			png.AddRange(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.AddRange(BigEndian((int)~crc));
		}
	}
	public class Sprite : Object { }
	public class Light : Behaviour {
		public float intensity = 1f, range = 10f;
		public Color color = Color.white;
	}
	public class Terrain : Behaviour {
		public static Terrain activeTerrain { get { return Object.FindObjectOfType<Terrain>(); } }
		public bool drawTreesAndFoliage = true;
		public float basemapDistance = 1000f, treeDistance = 5000f, detailObjectDistance = 80f, treeBillboardDistance = 50f;
		/// <summary>A flat terrain: its height at any point is the terrain's own height, 0.</summary>
		public float SampleHeight(Vector3 worldPosition) { return 0f; }
	}
	public static class QualitySettings {
		public static float lodBias = 1f;
		static int level;
		internal static void Reset() { lodBias = 1f; level = 0; }
		/// <summary>
		/// Only the index is stored, and lodBias keeps its value, unlike Unity, where switching
		/// level applies that level's settings.
		/// </summary>
		public static void SetQualityLevel(int index) { level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public class AudioClip : Object {
		public float length = 1f;
	}
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute;
		// A disabled source, or one on an inactive object, plays nothing; disabling or deactivating it stops it.
		public bool isPlaying { get; private set; }
		/// <summary>Every clip played, for the host to read.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void Play() { if (isActiveAndEnabled) { isPlaying = true; played.Add(clip); } }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { if (isActiveAndEnabled) played.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
		void OnDisable() { isPlaying = false; }
	}
	public class AudioListener : Behaviour {
		public static float volume = 1f;
		public static bool pause;
		internal static void Reset() { volume = 1f; pause = false; }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public class AnimationClip : Object {
		public float length = 1f;
	}
	public class AnimationState {
		public float length = 1f, speed = 1f;
	}
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		/// <summary>The clip playing now (null when stopped) and every clip asked for, in order.</summary>
		public string playing;
		public readonly List<string> history = new List<string>();
		/// <summary>
		/// An unknown name creates and stores a new state in this stub, unlike Unity, which returns
		/// null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play() { return Play(clip != null ? clip.name : null); }
		/// <summary>
		/// Any non-null name is accepted and returns true in this stub, unlike Unity, which returns
		/// false when the Animation has no clip of that name.
		/// </summary>
		public bool Play(string name) {
			if (name == null) return false;
			playing = name; history.Add(name);
			return true;
		}
		public bool Play(string name, PlayMode mode) { return Play(name); }
		/// <summary>
		/// The switch is instant in this stub and the fade length is ignored, unlike Unity, which
		/// blends over time.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void CrossFade(string name, float fadeLength, PlayMode mode) { Play(name); }
		/// <summary>
		/// A queued name is only added to history and never starts later in this stub, unlike
		/// Unity, which plays it when the current clip ends.
		/// </summary>
		public AnimationState CrossFadeQueued(string name) { if (playing == null) Play(name); else history.Add(name); return this[name]; }
		public AnimationState CrossFadeQueued(string name, float fadeLength) { return CrossFadeQueued(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue) { return CrossFadeQueued(name); }
		public void Stop() { playing = null; }
	}
	public class Animator : Behaviour {
		public float speed = 1f;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		/// <summary>The triggers set and states played, in order, for the host to read.</summary>
		public readonly List<string> history = new List<string>();
		public void SetTrigger(string name) { parameters[name] = true; history.Add(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		public void Play(string state) { history.Add(state); }
		public void Play(string state, int layer, float normalizedTime) { history.Add(state); }
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement {
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}
	public class GUITexture : GUIElement {
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.white;
	}
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public static class GUI {
		public static Color color = Color.white;
		internal static Vector2? click;
		/// <summary>Host: a click at this point (GUI coordinates, top left origin) in the next frame.</summary>
		public static void Click(Vector2 point) { click = point; }
		/// <summary>The textures drawn, for the host to read.</summary>
		public static readonly List<Texture> Drawn = new List<Texture>();
		internal static void Reset() { color = Color.white; click = null; Drawn.Clear(); }
		public static void DrawTexture(Rect position, Texture image) { Drawn.Add(image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Drawn.Add(image); }
		public static bool Button(Rect position, string text) { return click.HasValue && position.Contains(click.Value); }
	}
}
