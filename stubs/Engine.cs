// Stand-in for the Unity player loop: the scene's objects, messages found by name, coroutines,
// deferred destruction, level loading through registered scene builders, and the frame order
// (Start, physics, Update, coroutines, LateUpdate, visibility, OnGUI, destruction, level load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly HashSet<string> reported = new HashSet<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;

		/// <summary>Where the stand-in writes what the game logs (Debug.Log, OpenURL, exceptions).</summary>
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested;
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed && !g.transform.root.gameObject.asset).ToList(); } }

		/// <summary>Makes the object a prefab: kept out of the scene, a source for Instantiate.</summary>
		public static GameObject Prefab(GameObject g) { g.asset = true; return g; }

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Forgets the scene, the network, the input and the stored settings, as a new start would.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) g.destroyed = true;
			objects.Clear(); doomed.Clear(); coroutines.Clear(); reported.Clear();
			pendingLevel = null; QuitRequested = false;
			Time.Reset(); Input.Reset(); GUI.Reset(); Network.Reset(); Physics.Reset();
			Application.loadedLevelName = ""; Application.openedURLs.Clear();
			PlayerPrefs.Reload();
		}

		internal static void Register(GameObject g) { objects.Add(g); }

		internal static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string place = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
			if (reported.Add(e.GetType().Name + place)) Log(e.GetType().Name + ": " + e.Message + "\n" + place.TrimEnd());
		}

		static MethodInfo Method(Type t, string name)
		{
			string key = t.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type k = t; k != null && m == null && k != typeof(MonoBehaviour); k = k.BaseType)
					m = k.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls the method of that name on one script, with its parameter when it takes one.</summary>
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { arg } : null);
				if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			}
			catch (Exception e) { Report(e); }
			return true;
		}

		internal static void Send(GameObject g, string name, object arg)
		{
			if (g == null || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour && !c.destroyed) Call(c, name, arg);
		}

		/// <summary>Sends a message to every active object, as Unity does for network events.</summary>
		public static void Broadcast(string name, object arg)
		{
			foreach (GameObject g in Objects) Send(g, name, arg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner, frame = Time.frameCount };
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner) { foreach (Coroutine c in coroutines) if (c.owner == owner) c.done = true; }
		internal static IEnumerator Delayed(MonoBehaviour owner, string method, float time)
		{
			yield return new WaitForSeconds(time);
			Call(owner, method, null);
		}

		static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
				object w = co.routine.Current;
				co.waiting = w is WaitForSeconds ? (object)(Time.time + ((WaitForSeconds)w).seconds) : w;
			}
			catch (Exception e) { co.done = true; Report(e); }
		}

		static bool Ready(object w)
		{
			if (w is float) return Time.time >= (float)w;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		internal static void QueueDestroy(Object o, float at) { doomed.Add(new KeyValuePair<Object, float>(o, at)); }

		/// <summary>
		/// Destroying an object here sends no OnDestroy or OnDisable message to its scripts, unlike
		/// Unity, which calls OnDestroy on each script of a destroyed object.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject)
			{
				GameObject g = (GameObject)o;
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				g.transform.SetParentLocal(null);
				objects.Remove(g);
			}
			else if (o is Component)
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			}
			else o.destroyed = true;
		}

		static bool Serialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}
		static bool SerializableClass(Type t)
		{
			return t.IsClass && !t.IsArray && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false)
				&& !typeof(Object).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System")) && !typeof(Delegate).IsAssignableFrom(t);
		}
		static object New(Type t)
		{
			return t.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(t) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		}
		static IEnumerable<FieldInfo> ScriptFields(Type t)
		{
			for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (Serialized(f)) yield return f;
		}

		/// <summary>Gives a new script Unity's serialized defaults: "" strings, empty arrays, fresh [Serializable] classes.</summary>
		internal static void SerializedDefaults(object o)
		{
			if (!(o is MonoBehaviour) && !SerializableClass(o.GetType())) return;
			foreach (FieldInfo f in ScriptFields(o.GetType()))
			{
				if (f.GetValue(o) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(o, "");
				else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1) f.SetValue(o, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (SerializableClass(f.FieldType) && f.FieldType != o.GetType())
				{
					object inner = New(f.FieldType);
					SerializedDefaults(inner);
					f.SetValue(o, inner);
				}
			}
		}

		/// <summary>Deep copy of a hierarchy; references inside it point at the copies.</summary>
		internal static GameObject Clone(GameObject src)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(src, null, map);
			Func<object, object> remap = null;
			remap = v =>
			{
				if (v == null) return null;
				object m;
				if (v is Object) return map.TryGetValue(v, out m) ? m : v;
				Type t = v.GetType();
				if (t.IsArray)
				{
					Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) b.SetValue(remap(a.GetValue(i)), i);
					return b;
				}
				if (SerializableClass(t))
				{
					object n = New(t);
					foreach (FieldInfo f in ScriptFields(t)) f.SetValue(n, remap(f.GetValue(v)));
					return n;
				}
				return v;
			};
			foreach (KeyValuePair<object, object> p in map.ToList())
			{
				if (p.Key is MonoBehaviour)
				{
					foreach (FieldInfo f in ScriptFields(p.Key.GetType()))
						if (f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType) || f.FieldType.IsArray || SerializableClass(f.FieldType))
							f.SetValue(p.Value, remap(f.GetValue(p.Key)));
				}
				if (p.Key is Component) ((Component)p.Value).CopyFrom((Component)p.Key, remap);
			}
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name);
			map[src] = g;
			g.tag = src.tag; g.layer = src.layer; g.activeSelf = src.activeSelf;
			Transform t = g.transform, s = src.transform;
			map[s] = t;
			t.SetParentLocal(parent);
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in s.children.ToList()) CloneTree(child.gameObject, t, map);
			return g;
		}

		public static void LoadLevel(string name) { pendingLevel = name; }

		/// <summary>Loads a level at once, as the first scene of a build is.</summary>
		public static void Load(string name)
		{
			// A name with no registered builder still clears the scene and leaves it empty, unlike
			// Unity, which logs an error and keeps the current level. No OnLevelWasLoaded message
			// is sent after the builder runs, though Unity sends one.
			foreach (GameObject g in objects.ToList())
				if (!g.destroyed && !g.transform.root.gameObject.keep) DestroyNow(g);
			doomed.Clear();
			coroutines.RemoveAll(c => c.owner == null);
			Application.loadedLevelName = name;
			Action builder;
			if (scenes.TryGetValue(name, out builder)) builder();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject g in Objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
						if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled && g.activeInHierarchy) yield return (MonoBehaviour)c;
		}

		/// <summary>Runs one frame of 0.02 s.</summary>
		public static void Frame()
		{
			// Each frame lasts exactly Step, unlike Unity, where the length of a frame varies with
			// the machine.
			Time.Advance(Step);
			Input.BeginFrame();
			GUI.BeginFrame();
			// No Awake or OnEnable message is called before Start in this loop, unlike Unity,
			// which calls both before a script's first Start.
			foreach (MonoBehaviour b in Live().ToList())
				if (!b.started && !b.destroyed) { b.started = true; Call(b, "Start", null); }
			Physics.Simulate();
			foreach (MonoBehaviour b in Live().ToList()) if (b.started) Call(b, "Update", null);
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done) continue;
				if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.frame < Time.frameCount && Ready(co.waiting)) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
			NavMeshAgent.MoveAll();
			ParticleEmitter.EmitAll();
			foreach (MonoBehaviour b in Live().ToList()) if (b.started) Call(b, "LateUpdate", null);
			Renderer.UpdateVisibility();
			Gizmos.drawn.Clear();
			// This runs on every live script each frame, including scripts not yet started,
			// whereas Unity calls OnDrawGizmos only in the editor.
			foreach (MonoBehaviour b in Live().ToList()) Call(b, "OnDrawGizmos", null);
			GUI.MouseMessages();
			foreach (MonoBehaviour b in Live().ToList()) if (b.started) { GUI.Owner = b; Call(b, "OnGUI", null); }
			GUI.EndFrame();
			foreach (KeyValuePair<Object, float> d in doomed.ToList())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			Network.Deliver();
			PlayerPrefs.Flush();
			if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; Load(l); }
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Step);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}
	}
}
