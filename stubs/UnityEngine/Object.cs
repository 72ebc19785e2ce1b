// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): not the engine, only what the game's scripts call, doing plain work.
// UnityEngine.Host drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? (object)a == (object)b : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Clones a GameObject with its components, their fields and its children; references
		// inside the clone point at the clone's own parts, as in the engine.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here, because any other Object fails this cast,
			// while Unity also clones a lone component together with its object.
			GameObject go = ((GameObject)original).Clone(map);
			go.name = original.name + "(Clone)";
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) {
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
			}
			if (go.live) go.Changed(true);
			return go;
		}

		public static void Destroy(Object obj, float t = 0f) {
			if (t > 0f) { Host.Schedule(null, t, () => Destroy(obj)); return; }
			// With no delay the object goes at once, and a destroyed component gets no OnDisable
			// here, while Unity waits until the end of the frame and then sends OnDisable and
			// OnDestroy.
			if (obj is GameObject g) g.Remove();
			else if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
			if ((object)obj != null) obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool live { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); } }

		public void SetActive(bool value) {
			bool was = live;
			active = value;
			if (live != was) Changed(live);
		}

		// Awake and OnEnable when the object comes alive, OnDisable when it goes; children follow.
		internal void Changed(bool nowLive) {
			foreach (var c in components.ToArray()) {
				if (!(c is MonoBehaviour m)) continue;
				if (nowLive) Host.Wake(m);
				else if (m.awoken && m.enabled) { Host.StopCoroutines(m); Host.Send(m, "OnDisable"); }
			}
			foreach (var child in transform.children.ToArray())
				if (child.gameObject.active) child.gameObject.Changed(nowLive);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (live && c is MonoBehaviour m) Host.Wake(m);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.live && o.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.live && o.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		internal GameObject Clone(Dictionary<Object, Object> map) {
			var go = new GameObject(name) { tag = tag, active = active };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			foreach (var c in components.Where(c => !(c is Transform))) {
				Component copy = c.Copy();
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (var child in transform.children) {
				Transform t = child.gameObject.Clone(map).transform;
				t.parentRef = go.transform;
				go.transform.children.Add(t);
			}
			return go;
		}

		internal void Remove() {
			if (destroyed) return;
			if (live) Changed(false);
			foreach (var child in transform.children.ToArray()) child.gameObject.Remove();
			transform.parent?.children.Remove(transform);
			foreach (var c in components) c.destroyed = true;
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }

		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
		// The engine's own per-frame work for this kind of component (movement, physics).
		internal virtual void Tick(float dt) { }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.live) Host.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal override Component Copy() {
			var m = (MonoBehaviour)base.Copy();
			m.awoken = m.started = false;
			return m;
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Host.Resume(this, routine);
			return new Coroutine();
		}

		public void Invoke(string methodName, float time) { Host.Schedule(this, time, () => Host.Send(this, methodName)); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine { }

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component {
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentRef; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentRef?.children.Remove(this);
				parentRef = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	public class RectTransform : Transform { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
