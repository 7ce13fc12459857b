// Stand-in for the Unity engine's services: Time, Input (fed by the start's commands), Screen,
// PlayerPrefs (a text file), Application, quality and render settings, WWW, textures and
// materials, audio, legacy animation, cameras, renderers, lights, legacy particles, NavMeshAgent
// and Gizmos. Plain: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		/// <summary>
		/// Here fixedTime is the same as time, while in Unity it is the time of the latest fixed
		/// step.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt) { time += dt; deltaTime = dt; frameCount++; }
		internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		Mouse0 = 323, Mouse1, Mouse2
	}

	public static class Input
	{
		static readonly Dictionary<KeyCode, float> held = new Dictionary<KeyCode, float>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), nowHeld = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		/// <summary>Key down on the next frame only.</summary>
		public static void Press(KeyCode k) { pressed.Add(k); }
		/// <summary>Key held from the next frame for that many seconds.</summary>
		public static void Hold(KeyCode k, float seconds) { pressed.Add(k); held[k] = Time.time + seconds; }
		public static void Mouse(int button) { Press(KeyCode.Mouse0 + button); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void Reset() { held.Clear(); pressed.Clear(); down.Clear(); nowHeld.Clear(); axes.Clear(); mousePosition = Vector3.zero; }

		internal static void BeginFrame()
		{
			down.Clear(); nowHeld.Clear();
			foreach (KeyCode k in pressed) { down.Add(k); nowHeld.Add(k); }
			pressed.Clear();
			foreach (KeyValuePair<KeyCode, float> h in held.ToList())
				if (h.Value >= Time.time - 1e-4f) nowHeld.Add(h.Key); else held.Remove(h.Key);
		}

		public static bool GetKey(KeyCode k) { return nowHeld.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		/// <summary>
		/// The name is read as a KeyCode member name, case ignored, so Unity key names such as
		/// "space" work but "up" or "left shift" give false.
		/// </summary>
		public static bool GetKey(string name) { KeyCode k; return Enum.TryParse(name, true, out k) && GetKey(k); }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool anyKey { get { return nowHeld.Count > 0; } }
		/// <summary>An axis set by the start, plus, as Unity's default input manager gives them, a/d and
		/// the left/right arrows for "Horizontal", w/s and the up/down arrows for "Vertical".</summary>
		public static float GetAxis(string name)
		{
			// Keys give -1, 0 or 1 at once, and an axis set by the start is added to that, so the
			// sum can pass 1; Unity smooths keyboard axes over time and clamps them.
			float v;
			axes.TryGetValue(name, out v);
			if (name == "Horizontal") v += Keys(KeyCode.D, KeyCode.RightArrow) - Keys(KeyCode.A, KeyCode.LeftArrow);
			if (name == "Vertical") v += Keys(KeyCode.W, KeyCode.UpArrow) - Keys(KeyCode.S, KeyCode.DownArrow);
			return v;
		}
		static float Keys(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1 : 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is fixed at 1024 by 768 here, while Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool lockCursor;
	}

	/// <summary>Typed values kept in the file PLAYERPREFS_PATH names (default playerprefs.txt).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static bool dirty;
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = Unescape(p[2]);
						values[Unescape(p[0])] = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture) : p[1] == "float" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
		internal static void Reload() { values = null; dirty = false; }

		public static void Save() { dirty = true; Flush(); }
		internal static void Flush()
		{
			if (!dirty) return;
			dirty = false;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in Values)
			{
				string type = p.Value is int ? "int" : p.Value is float ? "float" : "string";
				sb.Append(Escape(p.Key)).Append('\t').Append(type).Append('\t').Append(Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}
		static void Set(string key, object v)
		{
			object old;
			if (Values.TryGetValue(key, out old) && Equals(old, v)) return;
			Values[key] = v; dirty = true;
		}
		public static void SetInt(string key, int v) { Set(key, v); }
		public static void SetFloat(string key, float v) { Set(key, v); }
		public static void SetString(string key, string v) { Set(key, v ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float def) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) dirty = true; }
		public static void DeleteAll() { Values.Clear(); dirty = true; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static readonly List<string> openedURLs = new List<string>();
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void OpenURL(string url) { openedURLs.Add(url); Engine.Log("OpenURL: " + url); }
		public static void Quit() { PlayerPrefs.Flush(); Engine.QuitRequested = true; }
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int l) { level = l; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static float fogDensity;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D() { }
		/// <summary>Reads the size of a PNG; nothing is decoded or drawn.</summary>
		public bool LoadImage(byte[] data)
		{
			// JPEG data, which Unity's LoadImage also reads, gives false here.
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material m) { color = m.color; mainTexture = m.mainTexture; name = m.name; }
	}

	public class WWW
	{
		public readonly string url;
		public readonly byte[] bytes;
		public readonly string error;
		/// <summary>
		/// The download finishes inside the constructor, so the request is already done when the
		/// object is returned; Unity's WWW loads in the background.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }

		public WWW(string url)
		{
			this.url = url;
			try { bytes = Fetch(url); }
			catch (Exception e) { error = e.Message; bytes = new byte[0]; }
		}

		static byte[] Fetch(string url)
		{
			if (url.StartsWith("file://")) return File.ReadAllBytes(url.Substring(7));
			if (url.StartsWith("http://") || url.StartsWith("https://"))
				using (HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
					return http.GetByteArrayAsync(url).GetAwaiter().GetResult();
			string b = Environment.GetEnvironmentVariable("WWW_BASE") ?? "stubs/site";
			return Fetch(b.StartsWith("http") ? b.TrimEnd('/') + "/" + url : "file://" + Path.Combine(b, url));
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(8, 8) { name = Path.GetFileNameWithoutExtension(url) };
				if (!t.LoadImage(bytes)) { t.width = 8; t.height = 8; }
				return t;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, maxDistance = 500, minDistance = 1;
		public bool loop;
		float playedAt = float.NegativeInfinity;
		public bool isPlaying { get { return clip != null && (loop ? playedAt > float.NegativeInfinity : Time.time < playedAt + clip.length); } }
		public void Play() { playedAt = Time.time; }
		public void Stop() { playedAt = float.NegativeInfinity; }
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			AudioSource o = (AudioSource)other;
			clip = o.clip; volume = o.volume; pitch = o.pitch; maxDistance = o.maxDistance; minDistance = o.minDistance; loop = o.loop;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, length = 1, weight = 1, time;
		public WrapMode wrapMode;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current;
		float startedAt;
		public WrapMode wrapMode;
		public bool playAutomatically = true;

		public void AddClip(AnimationClip clip, string name) { states[name] = new AnimationState { name = name, length = clip.length, wrapMode = clip.wrapMode }; }
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// An unknown name makes a new zero-length state here, where Unity gives null.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, length = 0 };
				return s;
			}
		}
		/// <summary>
		/// This returns true even when no clip of that name was added, while Unity returns false.
		/// </summary>
		public bool Play(string name) { current = name; startedAt = Time.time; return true; }
		public bool Play() { return current != null && Play(current); }
		public void CrossFade(string name) { CrossFade(name, 0.3f); }
		/// <summary>
		/// There is no blending: the fade time is ignored and the clip starts at once unless it is
		/// already playing, while Unity fades over that time.
		/// </summary>
		public void CrossFade(string name, float fade) { if (!IsPlaying(name)) Play(name); }
		public void Stop() { current = null; }
		public void Stop(string name) { if (current == name) current = null; }
		public bool IsPlaying(string name)
		{
			if (current != name) return false;
			AnimationState s = this[name];
			return s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop || (Time.time - startedAt) * Math.Abs(s.speed) < s.length;
		}
		public bool isPlaying { get { return current != null && IsPlaying(current); } }
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			Animation o = (Animation)other;
			foreach (KeyValuePair<string, AnimationState> s in o.states)
				states[s.Key] = new AnimationState { name = s.Key, length = s.Value.length, speed = s.Value.speed, wrapMode = s.Value.wrapMode };
			wrapMode = o.wrapMode;
		}
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public static Camera main { get { return Engine.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
		public static Camera mainCamera { get { return main; } }
		public static Camera current { get { return main ?? Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * Math.Abs(v.z);
			float aspect = (float)Screen.width / Screen.height;
			if (h < 1e-6f) h = 1e-6f;
			return new Vector3(0.5f + v.x / (h * aspect) / 2, 0.5f + v.y / h / 2, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		internal bool Sees(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return v.z > nearClipPlane && v.z < farClipPlane && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
		}
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			Camera o = (Camera)other;
			fieldOfView = o.fieldOfView; clearFlags = o.clearFlags; backgroundColor = o.backgroundColor; depth = o.depth;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public bool isVisible { get; private set; }

		/// <summary>Visible when enabled, active and in front of the active camera; sends OnBecameVisible/Invisible on change.</summary>
		internal static void UpdateVisibility()
		{
			Camera cam = Camera.current;
			foreach (GameObject g in Engine.Objects)
			{
				Renderer r = g.GetComponent<Renderer>();
				if (r == null) continue;
				// Only the object's position is tested, against one camera, where Unity tests the
				// renderer's bounds against every camera.
				bool v = cam != null && r.enabled && g.activeInHierarchy && cam.Sees(g.transform.position);
				if (v == r.isVisible) continue;
				r.isVisible = v;
				Engine.Send(g, v ? "OnBecameVisible" : "OnBecameInvisible", null);
			}
		}
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			Renderer o = (Renderer)other;
			enabled = o.enabled; material = new Material(o.material);
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		internal override void CopyFrom(Component other, Func<object, object> map) { base.CopyFrom(other, map); color = ((SpriteRenderer)other).color; }
	}

	public struct Particle
	{
		public Vector3 position;
		public float energy;
		public Color color;
	}


	public class Light : Behaviour
	{
		public float intensity = 1, range = 10;
		public Color color = Color.white;
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			Light o = (Light)other; intensity = o.intensity; range = o.range; color = o.color;
		}
	}

	/// <summary>Makes particles at its object at its emission rate, each with an energy within its
	/// min and max that counts down; spent particles are removed.</summary>
	public class ParticleEmitter : Component
	{
		public Particle[] particles = new Particle[0];
		public bool emit = true;
		public float minEnergy = 3, maxEnergy = 3, minEmission = 50, maxEmission = 50;
		float due;
		public int particleCount { get { return particles.Length; } }

		internal static void EmitAll()
		{
			foreach (GameObject g in Engine.Objects)
			{
				ParticleEmitter e = g.GetComponent<ParticleEmitter>();
				if (e == null || !g.activeInHierarchy) continue;
				List<Particle> live = e.particles.Select(p => { p.energy -= Time.deltaTime; return p; }).Where(p => p.energy > 0).ToList();
				for (e.due += e.emit ? Random.Range(e.minEmission, e.maxEmission) * Time.deltaTime : 0; e.due >= 1; e.due--)
					live.Add(new Particle { position = g.transform.position, energy = Random.Range(e.minEnergy, e.maxEnergy), color = Color.white });
				e.particles = live.ToArray();
			}
		}
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			ParticleEmitter o = (ParticleEmitter)other;
			emit = o.emit; minEnergy = o.minEnergy; maxEnergy = o.maxEnergy; minEmission = o.minEmission; maxEmission = o.maxEmission;
		}
	}

	/// <summary>Moves straight toward its destination at its speed; there is no navigation mesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance, angularSpeed = 120, acceleration = 8;
		public bool updateRotation = true, hasPath;
		bool stopped;
		Vector3 target;
		public Vector3 destination { get { return target; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 d) { target = d; hasPath = true; stopped = false; return true; }
		public void Stop() { stopped = true; }
		/// <summary>
		/// The stopUpdates argument is ignored here.
		/// </summary>
		public void Stop(bool stopUpdates) { stopped = true; }
		public Vector3 velocity { get; private set; }

		internal static void MoveAll()
		{
			foreach (GameObject g in Engine.Objects)
			{
				NavMeshAgent a = g.GetComponent<NavMeshAgent>();
				if (a == null || !a.enabled || !g.activeInHierarchy) continue;
				a.velocity = Vector3.zero;
				if (!a.hasPath || a.stopped) continue;
				Vector3 pos = g.transform.position, d = a.target - pos;
				if (d.magnitude <= Math.Max(a.stoppingDistance, 0.01f)) continue;
				// The agent moves at full speed at once, with no acceleration or angular speed.
				Vector3 next = Vector3.MoveTowards(pos, a.target, a.speed * Time.deltaTime);
				a.velocity = (next - pos) / Time.deltaTime;
				g.transform.position = next;
				Vector3 flat = new Vector3(d.x, 0, d.z);
				if (a.updateRotation && flat.sqrMagnitude > 1e-6f) g.transform.rotation = Quaternion.LookRotation(flat);
			}
		}
		internal override void CopyFrom(Component other, Func<object, object> map)
		{
			base.CopyFrom(other, map);
			NavMeshAgent o = (NavMeshAgent)other; speed = o.speed; stoppingDistance = o.stoppingDistance;
		}
	}

	/// <summary>Records what scripts draw in OnDrawGizmos.</summary>
	public static class Gizmos
	{
		public static Color color = Color.white;
		public static readonly List<string> drawn = new List<string>();
		public static void DrawWireCube(Vector3 c, Vector3 size) { drawn.Add("WireCube " + c + " " + size); }
		public static void DrawWireSphere(Vector3 c, float r) { drawn.Add("WireSphere " + c + " " + r); }
	}
}
