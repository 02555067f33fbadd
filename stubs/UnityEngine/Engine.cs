// Stand-in for the Unity engine (UnityEngine): the part the host drives (scenes, prefabs, frames, log),
// and the engine's inner work: the frame loop, script messages, coroutines, Invoke, cloning, destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs a simulated game loop for the host. Each Frame advances game time by 0.02 s times
	/// timeScale, wakes and starts scripts, and calls their message methods by name through a
	/// cached reflection lookup. It also steps coroutines and due Invoke calls, then builds any
	/// level requested during the frame. GameObject, Application and Resources call into it to
	/// register objects, deliver messages, clone hierarchies and destroy objects, and Reset wipes
	/// all of its static state between runs.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int building, assetMode;
		static double fixedTime;

		class Invocation { public MonoBehaviour owner; public string method; public double at; }

		public static List<string> Logged { get; } = new List<string>();
		public static IEnumerable<GameObject> Objects { get { return scene.ToArray(); } }

		// Application.LoadLevel(name) runs build at the end of the frame; Awake follows for all its objects.
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		// Resources.Load(name) runs build once, in asset mode: its objects stay out of the scene.
		public static void RegisterPrefab(string name, Func<GameObject> build) { prefabs[name] = build; }

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		// One frame of 0.02 s: Start, FixedUpdate, physics, Update, coroutines, Invoke, LateUpdate, OnGUI, level load.
		public static void Frame()
		{
			Time.frames++;
			Time.now += 0.02 * Time.timeScale;
			Input.BeginFrame();
			foreach (MonoBehaviour b in Behaviours()) Ready(b);
			fixedTime += 0.02 * Time.timeScale;
			while (fixedTime > 0.02 - 1e-9)
			{
				fixedTime -= 0.02;
				Call("FixedUpdate");
				Physics.Step();
			}
			Call("Update");
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
				else if (c.lastFrame < Time.frames && (c.waitFor == null || c.waitFor.done) && Time.now >= c.waitUntil - 1e-6) Step(c);
			}
			routines.RemoveAll(c => c.done);
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.at > Time.now + 1e-6) continue;
				invokes.Remove(inv);
				if (!inv.owner.destroyed)
				{
					MethodInfo m = Find(inv.owner.GetType(), inv.method, 0);
					if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
					else Run(inv.owner, m, null);
				}
			}
			Call("LateUpdate");
			Call("OnGUI");
			Input.EndFrame();
			if (Application.pending != null) Load(Application.pending);
		}

		// Destroys every object, forgets scenes, prefabs and state; PlayerPrefs back to memory only.
		public static void Reset()
		{
			foreach (GameObject go in scene) Mark(go);
			foreach (GameObject go in assets.Values) if (go != null) Mark(go);
			scene.Clear();
			scenes.Clear();
			prefabs.Clear();
			assets.Clear();
			routines.Clear();
			invokes.Clear();
			Physics.Reset();
			building = assetMode = 0;
			Time.now = fixedTime = 0;
			Time.frames = 0;
			Time.timeScale = 1f;
			Input.Reset();
			SystemInfo.supportsGyroscope = false;
			SystemInfo.deviceType = DeviceType.Desktop;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			PlayerPrefs.Clear();
			Application.loadedLevelName = "";
			Application.pending = null;
			Application.quitRequested = false;
			Logged.Clear();
		}

		static void Mark(GameObject go)
		{
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}

		internal static void Write(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Console.WriteLine(line);
			Logged.Add(line);
		}

		static void Load(string name)
		{
			Application.pending = null;
			foreach (GameObject go in scene.ToArray())
				if (!go.destroyed && go.transform.parentT == null && !go.keep) DestroyObject(go);
			Application.loadedLevelName = name;
			building++;
			try { scenes[name](); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (building level '" + name + "')"); }
			finally { building--; }
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray())
					if (!c.awoken && !c.destroyed && go.activeInHierarchy) Awaken(c);
		}

		internal static GameObject LoadPrefab(string name)
		{
			if (assets.TryGetValue(name, out GameObject go)) return go;
			if (!prefabs.TryGetValue(name, out Func<GameObject> build)) return null;
			assetMode++;
			try { go = build(); }
			finally { assetMode--; }
			assets[name] = go;
			return go;
		}

		internal static void Register(GameObject go)
		{
			if (assetMode > 0) go.isAsset = true;
			else scene.Add(go);
		}

		internal static void Added(Component c)
		{
			if (building == 0 && !c.go.isAsset && c.go.activeInHierarchy) Awaken(c);
		}

		static void Awaken(Component c)
		{
			// Only Awake is sent; Unity also sends OnEnable to enabled scripts when they wake or
			// become active again.
			c.awoken = true;
			if (c is MonoBehaviour b) Message(b, "Awake");
		}

		// The object's activity in the hierarchy changed: wake its scripts, or stop their coroutines and call OnDisable.
		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.isAsset || (active && building > 0)) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || go.activeInHierarchy != active) continue;
				if (active && !c.awoken) Awaken(c);
				else if (!active && c is MonoBehaviour b)
				{
					StopCoroutines(b);
					if (c.awoken && b.enabled) Message(b, "OnDisable");
				}
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.selfActive) ActiveChanged(t.gameObject, active);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				foreach (Component c in go.components) if (c is MonoBehaviour b) l.Add(b);
			return l;
		}

		// True when the script gets update calls now; runs its Start first if it has not run yet.
		static bool Ready(MonoBehaviour b)
		{
			if (!b.awoken && !b.destroyed && b.go.activeInHierarchy) Awaken(b);
			if (!b.started && !b.destroyed && b.enabled && b.go.activeInHierarchy)
			{
				b.started = true;
				Message(b, "Start");
			}
			return !b.destroyed && b.enabled && b.go.activeInHierarchy;
		}

		static void Call(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (Ready(b))
				{
					MethodInfo m = Find(b.GetType(), method, 0);
					if (m != null) Run(b, m, null);
				}
		}

		// A method of the script's class (or its bases), public or not, taking that many parameters.
		internal static MethodInfo Find(Type type, string name, int args)
		{
			var key = (type, name, args);
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == args) { m = x; break; }
			return methods[key] = m;
		}

		static void Message(MonoBehaviour b, string method)
		{
			MethodInfo m = Find(b.GetType(), method, 0);
			if (m != null) Run(b, m, null);
		}

		// Calls a script method; an exception is logged and the game goes on, as in the engine.
		static void Run(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (r is IEnumerator e) b.StartCoroutine(e);
			}
			catch (Exception e) { LogException(e, b.GetType().Name + "." + m.Name); }
		}

		static void LogException(Exception e, string where)
		{
			string at = "";
			foreach (System.Diagnostics.StackFrame f in new System.Diagnostics.StackTrace(e, true).GetFrames())
				if (f.GetFileName() != null) { at = " at " + Path.GetFileName(f.GetFileName()) + ":" + f.GetFileLineNumber(); break; }
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")" + at);
		}

		// Calls the method on every script of the object, the value as argument when the method takes one.
		internal static bool Deliver(GameObject go, string method, object value, bool hasValue = true)
		{
			bool any = false;
			if (go.destroyed || !go.activeInHierarchy) return false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				MethodInfo m = hasValue ? Find(b.GetType(), method, 1) ?? Find(b.GetType(), method, 0) : Find(b.GetType(), method, 0) ?? Find(b.GetType(), method, 1);
				if (m == null) continue;
				any = true;
				Run(b, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			return any;
		}

		internal static void SendMessage(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
		{
			if (!Deliver(go, method, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			if (!b.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = b };
			c.stack.Push(routine);
			routines.Add(c);
			Step(c);
			return c;
		}

		// Runs the coroutine to its next yield and notes what it waits for.
		static void Step(Coroutine c)
		{
			while (true)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { LogException(ex, c.owner.GetType().Name + " coroutine"); c.done = true; return; }
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				c.lastFrame = Time.frames;
				c.waitUntil = 0;
				c.waitFor = null;
				if (e.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
				if (e.Current is WaitForSeconds w) c.waitUntil = Time.now + w.seconds;
				else if (e.Current is Coroutine other) c.waitFor = other;
				return;
			}
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in routines) if (ReferenceEquals(c.owner, b)) c.done = true;
		}

		internal static void AddInvoke(MonoBehaviour b, string method, float delay)
		{
			invokes.Add(new Invocation { owner = b, method = method, at = Time.now + delay });
		}

		/// <summary>
		/// Destruction happens at once and sends neither OnDisable nor OnDestroy; Unity delays it
		/// until after the current update loop and sends both messages.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) DestroyObject(go);
			else if (obj is Component c && !(c is Transform)) Kill(c);
		}

		static void DestroyObject(GameObject go)
		{
			foreach (Transform t in go.transform.children.ToArray()) DestroyObject(t.gameObject);
			foreach (Component c in go.components.ToArray()) Kill(c);
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			scene.Remove(go);
			go.destroyed = true;
		}

		static void Kill(Component c)
		{
			if (c is MonoBehaviour b) StopCoroutines(b);
			c.go.components.Remove(c);
			c.destroyed = true;
		}

		// Instantiate: copies the whole hierarchy; references into it are pointed at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map);
			foreach (object o in map.Values) if (o is Component c) c.Cloned();
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = rotation ?? src.transform.rotation;
			ActiveChanged(copy, true);
			return original is Component oc ? (Object)map[oc] : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.selfActive = src.selfActive;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				map[c] = n;
			}
			foreach (Transform t in src.transform.children) CopyTree(t.gameObject, go.transform, map);
			return go;
		}

		// Copies the fields declared below the engine's base classes (events are not copied).
		static void CopyFields(Component from, object to, Dictionary<object, object> map)
		{
			// Copies every instance field, private and non-serialized ones included; Unity's
			// Instantiate copies only serialized fields and leaves the others at their defaults.
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		// Objects of the copied hierarchy become their copies; arrays and lists are copied, other objects shared.
		static object MapValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (map.TryGetValue(v, out object m)) return m;
			if (v is Object) return v;
			Type type = v.GetType();
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				map[v] = n;
				if (!type.GetElementType().IsValueType) for (int i = 0; i < n.Length; i++) n.SetValue(MapValue(a.GetValue(i), map), i);
				return n;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(type);
				map[v] = n;
				foreach (object e in (IList)v) n.Add(MapValue(e, map));
				return n;
			}
			return v;
		}
	}
}
