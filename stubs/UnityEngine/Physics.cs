// Stand-in for the game engine's physics and cameras (UnityEngine): colliders with world bounds,
// Physics.Raycast against them, CharacterController, Rigidbody (state only) and Camera with a real
// perspective projection. Nothing is simulated: the host calls the trigger messages.
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		protected Bounds World(Vector3 center, Vector3 size) {
			Vector3 s = transform.lossyScale;
			// Bounds keep the collider's axes unrotated and scale each axis separately, so a
			// rotated box is not widened and a sphere under uneven scale stretches. Unity's bounds
			// enclose the rotated shape, and a sphere's radius follows the largest scale axis.
			return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
		}
	}
	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds { get { return World(center, size); } }
	}
	public class SphereCollider : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public override Bounds bounds { get { return World(center, Vector3.one * radius * 2f); } }
	}
	public class CharacterController : Collider {
		/// <summary>Host setting: whether character controllers stand on the ground.</summary>
		public static bool grounded = true;
		internal static void Reset() { grounded = true; }
		public Vector3 center = Vector3.zero;
		public float height = 2f, radius = 0.5f;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get { return grounded; } }
		public override Bounds bounds { get { return World(center, new Vector3(radius * 2f, height, radius * 2f)); } }
		/// <summary>
		/// The controller moves by the whole motion with no collision or sliding, and the returned
		/// flags come from the host's grounded setting alone.
		/// </summary>
		public CollisionFlags Move(Vector3 motion) {
			transform.position += motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			return grounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }
	public class Rigidbody : Component {
		public Vector3 velocity, force;
		public float mass = 1f;
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode) {
			if (mode == ForceMode.Impulse) velocity += f / mass;
			else if (mode == ForceMode.VelocityChange) velocity += f;
			else force += f;
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = -5;
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in StandIn.Objects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
				foreach (Collider c in go.GetComponents<Collider>()) {
					// Each collider is tested as its axis-aligned bounds box, so a sphere or
					// capsule is hit where its box is, not where its real shape is.
					if (!c.enabled || !c.bounds.IntersectRay(ray, out float d) || d < 0f) continue;
					if (d > maxDistance || d >= best) continue;
					best = d;
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
				}
			return hit.collider != null;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(new Ray(origin, direction), out hit, maxDistance); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
		public bool orthographic;
		public float[] layerCullDistances = new float[32];
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main {
			get {
				return StandIn.Objects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		Vector3 Local(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - transform.position); }
		Vector3 World(Vector3 local) { return transform.position + transform.rotation * local; }

		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 l = Local(position);
			float h = HalfHeight(l.z);
			return new Vector3(0.5f + l.x / (h * aspect) * 0.5f, 0.5f + l.y / h * 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float h = HalfHeight(v.z);
			return World(new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z));
		}
		public Ray ViewportPointToRay(Vector3 v) {
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(new Vector3(s.x / Screen.width, s.y / Screen.height, 0)); }
	}
}
