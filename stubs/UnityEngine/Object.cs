// Stand-in for the game engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and the script attributes. It keeps state for the scripts and the host; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		string objectName = "";
		internal bool destroyed, destroyPending;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			StandIn.ScheduleDestroy(obj, Time.time + t);
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in StandIn.Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) return c;
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Copy(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Copy(original, position, rotation, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Copy(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Copy(original, null, null, parent); }

		static Object Copy(Object original, Vector3? position, Quaternion? rotation, Transform parent) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			if (parent != null) copy.transform.SetParent(parent, false);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component nc = copy.AddComponent(c.GetType(), false);
				map[c] = nc;
			}
			foreach (Transform child in st.children.ToList()) {
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.SetParent(ct, false);
			}
			return copy;
		}

		/// <summary>
		/// Each instance field of the component's own classes is copied, including private and
		/// unserialized ones, and a List field keeps the very same list object in the copy. Unity's
		/// Instantiate copies only serialized fields and builds new lists for the clone. Only
		/// Object references, and arrays of them, are remapped onto the clone's counterparts.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.Name == "gameObjectRef") continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					else if (v is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object))) {
						Array na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
						v = na;
					}
					f.SetValue(to, v);
				}
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws when a tag the project does not
		/// define is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObjectRef = this;
			components.Add(transform);
			StandIn.Register(this);
		}
		public GameObject(string name, params Type[] types) : this(name) { foreach (Type t in types) AddComponent(t); }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value) {
			if (selfActive == value) return;
			var before = AllBehaviours().Where(b => b.isActiveAndEnabled).ToList();
			selfActive = value;
			if (!value) {
				foreach (Behaviour b in before) { b.StopRoutines(); StandIn.Call(b, "OnDisable"); }
			} else {
				foreach (Behaviour b in AllBehaviours().Where(b => b.isActiveAndEnabled)) StandIn.Activate(b);
			}
		}
		IEnumerable<Behaviour> AllBehaviours() { return transform.SelfAndDescendants().SelectMany(t => t.gameObject.components.OfType<Behaviour>()).ToList(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return AddComponent(type, true); }
		internal Component AddComponent(Type type, bool required) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRef = this;
			components.Add(c);
			if (required)
				foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
					foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
						if (need != null && GetComponent(need) == null) AddComponent(need);
			StandIn.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return InChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return Typed(InChildren(type, includeInactive), type); }
		IEnumerable<Component> InChildren(Type type, bool includeInactive) {
			return transform.SelfAndDescendants().Where(t => includeInactive || t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));
		}
		static Component[] Typed(IEnumerable<Component> found, Type type) {
			var list = found.ToList();
			Array a = Array.CreateInstance(type.IsSubclassOf(typeof(Component)) ? type : typeof(Component), list.Count);
			for (int i = 0; i < list.Count; i++) a.SetValue(list[i], i);
			return (Component[])a;
		}

		/// <summary>
		/// The name is compared whole, so a path containing '/' matches only an object that carries
		/// that exact name, whereas Unity walks such a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return StandIn.Objects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return StandIn.Objects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public void SendMessage(string method) { StandIn.Send(new[] { this }, method, StandIn.NoArg, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { StandIn.Send(new[] { this }, method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { StandIn.Send(new[] { this }, method, StandIn.NoArg, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { StandIn.Send(new[] { this }, method, value, options); }
		public void BroadcastMessage(string method) { BroadcastMessage(method, StandIn.NoArg, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, StandIn.NoArg, options); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) {
			StandIn.Send(transform.SelfAndDescendants().Select(t => t.gameObject).Where(g => g.activeInHierarchy), method, value, options);
		}
	}

	public class Component : Object {
		internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
		public Component GetComponent(string type) { return gameObjectRef.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObjectRef.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObjectRef.GetComponentsInChildren(type, includeInactive); }
		public void SendMessage(string method) { gameObjectRef.SendMessage(method); }
		public void SendMessage(string method, object value) { gameObjectRef.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { gameObjectRef.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { gameObjectRef.SendMessage(method, value, options); }
		public void BroadcastMessage(string method) { gameObjectRef.BroadcastMessage(method); }
		public void BroadcastMessage(string method, object value) { gameObjectRef.BroadcastMessage(method, value); }
		public void BroadcastMessage(string method, SendMessageOptions options) { gameObjectRef.BroadcastMessage(method, options); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) { gameObjectRef.BroadcastMessage(method, value, options); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, started;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				bool was = isActiveAndEnabled;
				isEnabled = value;
				if (was && !value) StandIn.Call(this, "OnDisable");
				else if (!was && isActiveAndEnabled) StandIn.Activate(this);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObjectRef != null && gameObjectRef.activeInHierarchy; } }
		internal virtual void StopRoutines() { }
	}

	public class MonoBehaviour : Behaviour {
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return StandIn.Start(this, routine); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, StandIn.NoArg); }
		public Coroutine StartCoroutine(string method, object value) {
			return StandIn.Start(this, (IEnumerator)StandIn.Invoke(this, method, value));
		}
		public void StopAllCoroutines() { foreach (Coroutine c in routines.ToList()) c.Stop(); }
		internal override void StopRoutines() { StopAllCoroutines(); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>
	/// Only the one-type and two-type constructors exist here; Unity's attribute also takes a third
	/// required type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
}
