// Stand-in for the Unity player's loop: scenes, frames, lifecycle messages, coroutines, input and overlap
// physics. Not Unity; the host program (Player, tests) drives it through the public calls below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly List<Action> frameHooks = new List<Action>();
		static readonly HashSet<long> touching = new HashSet<long>();
		static int serials;
		static string pendingLevel;
		static bool inFrame;
		internal static bool building;
		static Queue<Action> input = new Queue<Action>();
		static GameObject pointerTarget, mouseDownTarget;

		/// <summary>Builds the named scene's objects; returns false for an unknown scene.</summary>
		public static Func<string, bool> SceneBuilder;
		public static float FrameTime = 1f / 30f;
		public static int Frames;

		internal static void Register(GameObject go) { go.serial = ++serials; objects.Add(go); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToList(); }

		/// <summary>The newest object of that name, active or not; the host's way to reach any object.</summary>
		public static GameObject Get(string name)
		{
			GameObject found = null, active = null;
			foreach (GameObject go in Live())
			{
				if (go.name != name) continue;
				found = go;
				if (go.activeInHierarchy) active = go;
			}
			return active ?? found;
		}

		/// <summary>Forgets every object and timer: a fresh player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) MarkDestroyed(go);
			objects.Clear(); coroutines.Clear(); timers.Clear(); input.Clear(); touching.Clear();
			pendingLevel = null; pointerTarget = mouseDownTarget = null;
			Time.time = 0; Time.levelStart = 0; Frames = 0;
			Input.Clear();
			Application.level = "";
		}

		public static void LoadLevel(string name)
		{
			pendingLevel = name;
			if (!inFrame) DoLoad();
		}

		static void DoLoad()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Live().Where(o => !o.transform.Root().gameObject.keepOnLoad && o.transform.parent == null)) DestroyNow(go);
			Application.level = name;
			Time.levelStart = Time.time;
			Debug.Log("[scene] " + name);
			building = true;
			bool built;
			try { built = SceneBuilder != null && SceneBuilder(name); }
			finally { building = false; }
			if (!built) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in Live().ToList()) if (go.activeInHierarchy) WakeObject(go);
		}

		// ---- lifecycle -------------------------------------------------------------------------

		internal static void SerializedDefaults(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && f.GetValue(c) == null)
					{
						object v = DefaultFor(f.FieldType, 0);
						if (v != null) f.SetValue(c, v);
					}
		}

		static object DefaultFor(Type t, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (depth < 3 && t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object o = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue(o) == null) f.SetValue(o, DefaultFor(f.FieldType, depth + 1));
				return o;
			}
			return null;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Message(b, "Awake");
		}

		internal static void WakeTree(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			WakeObject(go);
			foreach (Transform t in go.transform.children.ToList()) WakeTree(t.gameObject);
		}

		static void WakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) Awake((MonoBehaviour)c);
		}

		internal static void StopTreeCoroutines(GameObject go)
		{
			coroutines.RemoveAll(c => c.owner.gameObject == go || IsUnder(c.owner.transform, go.transform));
		}

		static bool IsUnder(Transform t, Transform root)
		{
			for (Transform p = t.parent; p != null; p = p.parent) if (p == root) return true;
			return false;
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!obj) return;
			// With no delay the object stays alive until the timer step of a Frame, after Update
			// and coroutines, so it can last into the next frame; Unity removes it at the end of
			// the current frame.
			At(Time.time + delay, () => DestroyNow(obj));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour) Message((MonoBehaviour)c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
				return;
			}
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Message((MonoBehaviour)c, "OnDestroy");
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
			coroutines.RemoveAll(r => r.owner.gameObject == go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		// ---- reflection messages --------------------------------------------------------------

		internal static MethodInfo FindMethod(Type t, string name)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a script method; an exception is logged and play goes on, as in Unity.</summary>
		internal static object Call(object target, MethodInfo m, object arg, bool passArg)
		{
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { passArg ? Convert(arg, ps[0].ParameterType) : null };
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
			return null;
		}

		static object Convert(object arg, Type t)
		{
			if (arg == null || t.IsInstanceOfType(arg)) return arg;
			try { return System.Convert.ChangeType(arg, t); } catch { return arg; }
		}

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static void Message(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null || m.GetParameters().Length != 0) return;
			object r = Call(b, m, null, false);
			if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r, null);
		}

		static void MessageWith(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList())
			{
				MonoBehaviour b = c as MonoBehaviour;
				// Disabled behaviours are skipped for every message sent this way, while Unity
				// also sends collision messages to disabled scripts.
				if (b == null || b.destroyed || !b.enabled) continue;
				MethodInfo m = FindMethod(b.GetType(), name);
				if (m != null) Call(b, m, arg, true);
			}
		}

		/// <summary>OnApplicationPause to every active behaviour, as when the player leaves or comes back.</summary>
		public static void Pause(bool paused)
		{
			foreach (GameObject go in Live().ToList()) MessageWith(go, "OnApplicationPause", paused);
		}

		// ---- coroutines and timers ------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.methodName = name;
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && (name == null || c.methodName == name)).ToList())
			{
				c.done = true;
				coroutines.Remove(c);
			}
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w == null) return true;
			if (w is float) return Time.time >= (float)w - 1e-5f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); more = false; c.stack.Clear(); }
				if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.waitFor = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine || y is WWW) c.waitFor = y;
				else c.waitFor = null;
				c.resumeFrame = Frames + 1;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void Invoke(MonoBehaviour b, string name, float delay)
		{
			At(Time.time + delay, () =>
			{
				if (!b) return;
				MethodInfo m = FindMethod(b.GetType(), name);
				if (m != null) Call(b, m, null, false);
				else Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
			});
		}

		static void At(float when, Action a) { timers.Add(new KeyValuePair<float, Action>(when, a)); }

		/// <summary>Plug-in side: a callback run once every frame (tweens and animators use it).</summary>
		public static void EachFrame(Action a) { frameHooks.Add(a); }

		// ---- the frame ------------------------------------------------------------------------

		/// <summary>Runs one frame: queued input, Start, FixedUpdate and physics, Update, coroutines,
		/// timers, plug-in hooks, then any pending scene load.</summary>
		public static void Frame()
		{
			inFrame = true;
			Frames++;
			Time.time += FrameTime;
			Input.BeginFrame();
			if (input.Count > 0) input.Dequeue()();
			List<GameObject> live = Live().ToList();
			foreach (GameObject go in live)
				foreach (Component c in go.components.ToList())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && !b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
					{
						b.started = true;
						Message(b, "Start");
					}
				}
			// FixedUpdate runs exactly once per frame here, whatever FrameTime is; Unity runs it
			// zero or more times per frame on its own fixed step.
			Run(live, "FixedUpdate");
			Physics2D(live);
			Overlaps(live);
			Run(live, "Update");
			WWW.WaitPending();
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.resumeFrame <= Frames && c.owner && Ready(c)) Step(c);
			foreach (KeyValuePair<float, Action> t in timers.Where(t => t.Key <= Time.time + 1e-5f).ToList())
			{
				timers.Remove(t);
				try { t.Value(); } catch (Exception e) { LogException(e); }
			}
			foreach (Action a in frameHooks.ToList())
				try { a(); } catch (Exception e) { LogException(e); }
			inFrame = false;
			if (pendingLevel != null) DoLoad();
		}

		static void Run(List<GameObject> live, string name)
		{
			foreach (GameObject go in live)
				foreach (Component c in go.components.ToList())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy) Message(b, name);
				}
		}

		public static void Run(float seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < n; i++) Frame();
		}

		// ---- physics --------------------------------------------------------------------------

		static void Physics2D(List<GameObject> live)
		{
			foreach (GameObject go in live)
			{
				Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
				if (rb == null || rb.isKinematic || !go.activeInHierarchy) continue;
				// Bodies only move by their velocity here, with no gravity or drag, unlike Unity's
				// 2D physics.
				go.transform.position = go.transform.position + (Vector3)(rb.velocity * FrameTime);
			}
		}

		static bool Overlap(GameObject a, GameObject b)
		{
			Renderer ra = a.GetComponent<Renderer>(), rb = b.GetComponent<Renderer>();
			if (ra == null || rb == null) return false;
			Vector3 pa = a.transform.position, pb = b.transform.position;
			// Boxes come from Renderer sizes centred on the transform positions, not from collider
			// shapes as in Unity; for example widths 2 and 2 with centres 1.5 apart overlap since
			// 3 < 4, and at 2 apart they do not, since 4 < 4 is false.
			return Math.Abs(pa.x - pb.x) * 2 < ra.size.x + rb.size.x && Math.Abs(pa.y - pb.y) * 2 < ra.size.y + rb.size.y;
		}

		static long Pair(GameObject a, GameObject b, bool twoD) { return ((long)a.serial << 32 | (uint)b.serial) * (twoD ? -1 : 1); }

		static void Overlaps(List<GameObject> live)
		{
			// Any two objects with enabled colliders of the same kind get collision messages here,
			// with no Rigidbody needed and no trigger handling, whereas Unity needs a rigidbody on
			// one of them.
			List<GameObject> solid = live.Where(g => g.activeInHierarchy && (Solid3D(g) || Solid2D(g))).ToList();
			for (int i = 0; i < solid.Count; i++)
				for (int j = 0; j < solid.Count; j++)
				{
					if (i == j) continue;
					GameObject a = solid[i], b = solid[j];
					foreach (bool twoD in new[] { false, true })
					{
						if (twoD ? !(Solid2D(a) && Solid2D(b)) : !(Solid3D(a) && Solid3D(b))) continue;
						long key = Pair(a, b, twoD);
						bool now = a.activeInHierarchy && b.activeInHierarchy && Overlap(a, b);
						bool was = touching.Contains(key);
						string suffix = twoD ? "2D" : "";
						object info = twoD ? (object)new Collision2D { other = b.GetComponent<Collider2D>() } : new Collision { other = b.GetComponent<Collider>() };
						if (now && !was) { touching.Add(key); MessageWith(a, "OnCollisionEnter" + suffix, info); }
						else if (now) MessageWith(a, "OnCollisionStay" + suffix, info);
						else if (was) { touching.Remove(key); MessageWith(a, "OnCollisionExit" + suffix, info); }
					}
				}
		}

		static bool Solid3D(GameObject g) { Collider c = g.GetComponent<Collider>(); return c != null && c.enabled; }
		static bool Solid2D(GameObject g) { Collider2D c = g.GetComponent<Collider2D>(); return c != null && c.enabled; }

		// ---- input ----------------------------------------------------------------------------

		static bool Hittable(GameObject go)
		{
			if (!go || !go.activeInHierarchy) return false;
			Collider c = go.GetComponent<Collider>();
			Collider2D c2 = go.GetComponent<Collider2D>();
			return (c != null && c.enabled) || (c2 != null && c2.enabled);
		}

		internal static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// The ray is ignored: the hit is the object that Tap or Drag set as pointer target, if
			// it has an enabled collider, whereas Unity traces the ray through the scene's
			// colliders.
			hit = new RaycastHit();
			if (!Hittable(pointerTarget)) return false;
			hit.hitTransform = pointerTarget.transform;
			return true;
		}

		public static Vector3 ScreenPoint(GameObject go) { return new Vector3(go.transform.position.x + Screen.width / 2f, go.transform.position.y + Screen.height / 2f, 0); }

		/// <summary>A tap on the object: a touch that begins on one frame and ends on the next, with the
		/// mouse button going down and up and OnMouseDown/OnMouseUp reaching the object.</summary>
		public static void Tap(GameObject target)
		{
			Vector3 p = ScreenPoint(target);
			input.Enqueue(() => { pointerTarget = target; Input.Press(p, TouchPhase.Began); if (Hittable(target)) { mouseDownTarget = target; MessageWith(target, "OnMouseDown", null); } });
			input.Enqueue(() => { Input.Press(p, TouchPhase.Ended); Release(); });
			Drain();
		}

		/// <summary>A drag from the object to a point, over several frames, with OnMouseDrag each frame.</summary>
		public static void Drag(GameObject target, Vector3 to, int steps)
		{
			Vector3 from = ScreenPoint(target);
			input.Enqueue(() => { pointerTarget = target; Input.Press(from, TouchPhase.Began); if (Hittable(target)) { mouseDownTarget = target; MessageWith(target, "OnMouseDown", null); } });
			for (int i = 1; i <= steps; i++)
			{
				Vector3 p = Vector3.Lerp(from, to, (float)i / steps);
				input.Enqueue(() => { Input.Press(p, TouchPhase.Moved); if (mouseDownTarget) MessageWith(mouseDownTarget, "OnMouseDrag", null); });
			}
			input.Enqueue(() => { Input.Press(to, TouchPhase.Ended); Release(); });
			Drain();
		}

		static void Release()
		{
			if (mouseDownTarget) MessageWith(mouseDownTarget, "OnMouseUp", null);
			mouseDownTarget = null;
		}

		static void Drain()
		{
			while (input.Count > 0) Frame();
			Frame();
			pointerTarget = null;
		}
	}
}
