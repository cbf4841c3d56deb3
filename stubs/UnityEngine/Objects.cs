// Stand-in for Unity's engine (UnityEngine): objects, components and their lifecycle. Not Unity; a plain
// model that lets the game's scripts run on Mono, driven by the host (see Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return Alive(a) == Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.Root().gameObject.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		/// <summary>
		/// The copy gets only this object's components, not its children, with field values copied
		/// as they are, so references to the original's objects still point at the original; Unity
		/// clones the whole hierarchy and redirects such references. The rotation argument is
		/// ignored.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = new GameObject(src.name + "(Clone)");
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// An active copy's behaviours get Awake inside AddComponentOfType, before the
				// field values below are copied, while in Unity Awake already sees the cloned
				// values.
				Component n = copy.AddComponentOfType(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
			}
			copy.transform.position = position;
			if (original is Component) return copy.GetComponentOfType(original.GetType());
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object r = Host.Call(this, m, value, m.GetParameters().Length == 1);
			return r is IEnumerator ? Host.StartCoroutine(this, (IEnumerator)r, methodName) : null;
		}
		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Host.StopCoroutines(this, null); }
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keepOnLoad, isAsset;
		internal int serial;
		Transform trans;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			trans = (Transform)AddComponentOfType(typeof(Transform));
			if (!asset) Host.Register(this);
		}

		public string tag = "Untagged";
		public Transform transform { get { return trans; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			// No OnEnable or OnDisable is sent here, and reactivation only wakes behaviours not
			// yet awoken, while Unity sends OnEnable and OnDisable on each change.
			if (value) Host.WakeTree(this);
			else Host.StopTreeCoroutines(this);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponentOfType(typeof(T)); }
		public Component GetComponentOfType(Type t)
		{
			foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponentOfType(typeof(T)); }
		public Component AddComponentOfType(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.owner = this;
			Host.SerializedDefaults(c);
			components.Add(c);
			if (!isAsset && !Host.building && c is MonoBehaviour && activeInHierarchy) Host.Awake((MonoBehaviour)c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Host.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				object r = Host.Call(c, m, value, true);
				if (r is IEnumerator) Host.StartCoroutine((MonoBehaviour)c, (IEnumerator)r, null);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			GameObject found = null;
			foreach (GameObject go in Host.Live())
				if (go.name == name && go.activeInHierarchy && (found == null || go.serial > found.serial)) found = go;
			return found;
		}
	}

	public class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}
		/// <summary>Host side: sets the parent keeping the local position, as a scene file does.</summary>
		public void SetParentLocal(Transform p)
		{
			Vector3 local = localPosition;
			parent = p;
			localPosition = local;
		}
		public Vector3 position
		{
			// Parent rotation and scale are ignored: world position is the parent's position plus
			// localPosition, while Unity applies the parent's full transform.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}
		/// <summary>
		/// Always the world x axis here, whatever eulerAngles holds; Unity's right turns with the
		/// object's rotation.
		/// </summary>
		public Vector3 right { get { return Vector3.right; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name)
		{
			foreach (Transform t in children) if (t.name == name && !t.destroyed) return t;
			return null;
		}
		internal Transform Root() { return parentT == null ? this : parentT.Root(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>Host side: the object's extent in world units (the art's size in a real scene).</summary>
		public Vector3 size;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Behaviour { }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		/// <summary>
		/// Velocity grows by force times deltaTime, with no division by mass as in Unity.
		/// </summary>
		public void AddForce(Vector2 force) { if (!isKinematic) velocity = velocity + force * Time.deltaTime; }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Live())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		// One fixed linear rule for every camera: one world unit is one pixel, and world (0, 0) is the
		// centre of the screen.
		public Ray ScreenPointToRay(Vector3 p) { Ray r = new Ray(); r.origin = p; r.camera = this; return r; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z); }
	}

	public sealed class Animation : Behaviour
	{
		public string clip = "";
		public bool isPlaying;
		/// <summary>
		/// Both Play calls only set isPlaying (and the clip name); nothing is animated and
		/// isPlaying stays true until Stop, unlike Unity.
		/// </summary>
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string animation) { clip = animation; isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// Play only logs the clip name; no sound plays, and isPlaying stays true until Stop or
		/// Pause, even for a clip that is not looping.
		/// </summary>
		public void Play() { playing = clip != null; if (playing) Debug.Log("AudioSource plays " + clip.name); }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class Collision
	{
		internal Collider other;
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
		public Collider collider { get { return other; } }
	}

	public class Collision2D
	{
		internal Collider2D other;
		public GameObject gameObject { get { return other.gameObject; } }
		public Collider2D collider { get { return other; } }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal int resumeFrame;
		internal bool done;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
