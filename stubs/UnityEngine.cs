// Plain stand-in for the engine (Unity is not on these machines): just the UnityEngine members that the
// game's scripts call, each doing its plain work, and Host, the small player loop that runs them.
// Nothing is drawn or heard; physics is only rigidbodies moving by their velocity and rays cast at
// colliders, which are spheres around their object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal virtual bool alive => true;
		// `if (obj)` holds while the object exists: a loaded scene's objects end with it.
		public static implicit operator bool(Object o) => o is not null && o.alive;
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf { get; private set; } = true;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		internal override bool alive => !destroyed;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here: no OnEnable or OnDisable runs, unlike Unity's SetActive,
		/// which calls them on the object's scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name on every script of this object, as a native plugin or the host does.
		public void SendMessage(string methodName, object value = null) {
			// A method name that no script has is passed over without a word, unlike Unity, whose
			// SendMessage by default logs an error when nothing receives it.
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Host.Call(b, methodName, value);
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => gameObject.alive;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));
		public void StartCoroutine(IEnumerator routine) => Host.Resume(routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public sealed class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// Children move with their parent; rotation and scale are each object's own.
		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set { Vector3 world = position; parentTransform = value; position = world; }
		}

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float d = Distance(current, target);
			return d <= maxDistanceDelta || d == 0 ? target : current + (target - current) / d * maxDistanceDelta;
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Turn(float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// Degrees about z, then x, then y, as Unity turns.
		public static Quaternion Euler(float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
		public static Quaternion Euler(Vector3 angles) => Euler(angles.x, angles.y, angles.z);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			double wa = 1 - t, wb = t, angle = Math.Acos(Math.Min(1, dot * sign));
			if (angle > 1e-3) {
				wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
				wb = Math.Sin(t * angle) / Math.Sin(angle);
			}
			wb *= sign;
			return new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
		}

		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"(x {x:0.#}, y {y:0.#}, {width:0.#} x {height:0.#})";
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public sealed class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// Screen pixels from the bottom left: the position as a fraction of the screen, plus pixelInset,
		// widened about its middle by localScale as a fraction of the screen.
		public Rect GetScreenRect() {
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width + pixelInset.x - w / 2, p.y * Screen.height + pixelInset.y - h / 2, pixelInset.width + w, pixelInset.height + h);
		}
	}

	public sealed class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public Color color = new Color(1, 1, 1, 1);
	}

	public sealed class Renderer : Component {
		public Material[] materials;
		public Material material => materials[0];
	}

	public sealed class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public float radius = 0.5f;
	}

	public sealed class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) { } // no sound device here
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public sealed class Camera : Behaviour {
		public float fieldOfView = 60;
		/// <summary>
		/// Any enabled camera on an active object counts, the first one made; Unity's Camera.main
		/// takes only an enabled camera tagged "MainCamera".
		/// </summary>
		public static Camera main => Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		float PixelSize => (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);

		public Ray ScreenPointToRay(Vector3 point) {
			var d = new Vector3((point.x - Screen.width / 2f) * PixelSize, (point.y - Screen.height / 2f) * PixelSize, 1);
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Quaternion r = transform.rotation;
			Vector3 d = new Quaternion(-r.x, -r.y, -r.z, r.w) * (point - transform.position);
			return new Vector3(Screen.width / 2f + d.x / d.z / PixelSize, Screen.height / 2f + d.y / d.z / PixelSize, d.z);
		}
	}

	public static class Physics {
		// The nearest active collider that the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var c in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>()) {
				Vector3 oc = c.transform.position - ray.origin;
				float along = oc.x * ray.direction.x + oc.y * ray.direction.y + oc.z * ray.direction.z;
				float off = oc.magnitude * oc.magnitude - along * along;
				if (along > 0 && off <= c.radius * c.radius && along < nearest) {
					nearest = along;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}
	}

	// The editor draws these in the scene view; here each shape is printed.
	public static class Gizmos {
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine($"gizmo sphere at {center} radius {radius} {color}");
		public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"gizmo line from {from} to {to} {color}");
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Kept in memory; Save writes them to PlayerPrefs.txt beside the program, read back on the next run.
	public static class PlayerPrefs {
		public static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, object> values = !File.Exists(file) ? new Dictionary<string, object>()
			: File.ReadAllLines(file).Select(l => l.Split('\t', 3)).ToDictionary(p => p[0], p => p[1] == "int" ? int.Parse(p[2]) : (object)p[2]);

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static void Save() => File.WriteAllLines(file, values.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : "string")}\t{p.Value}"));
	}

	public static class Application {
		/// <summary>
		/// Always false in this stub, whereas Unity gives true while the game runs in the editor.
		/// </summary>
		public static bool isEditor => false;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Host.pending = name;
		public static float GetStreamProgressForLevel(string name) => Host.scenes.ContainsKey(name) ? 1 : 0;
	}

	public static class Input {
		internal static bool tapped;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can ever read as pressed, and only in the one frame Host.Tap runs; Unity
		/// reports buttons 1 and 2 as well.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
	}

	public static class Random {
		// The source of every draw; a test may hand in its own.
		public static System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The player loop: the host program registers how each scene is built, loads one, then runs frames.
	public static class Host {
		public const float step = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();
		internal static string pending;

		// Replaces the scene by the one of that name; static fields live on.
		public static void Load(string scene) {
			foreach (var o in objects)
				o.destroyed = true;
			objects.Clear();
			routines.Clear();
			pending = null;
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		static void Pass(string message) {
			foreach (var b in Live())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, message);
		}

		public static void Frame() {
			// Every frame lasts exactly step seconds, and FixedUpdate runs once per frame; in
			// Unity deltaTime varies from frame to frame and FixedUpdate may run zero or several
			// times in one frame.
			Time.deltaTime = step;
			Time.time += step;
			var live = Live();
			// Live() leaves out disabled scripts, so a script that starts disabled gets no Awake
			// until it is enabled, unlike Unity, which calls Awake on disabled scripts of an
			// active object.
			foreach (var b in live.Where(b => !b.awoken)) {
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (var b in live.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			Pass("FixedUpdate");
			foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(r => r))
				body.transform.position += body.velocity * step;
			Pass("Update");
			foreach (var r in routines.Where(r => Time.time >= r.at).ToList()) {
				routines.Remove(r);
				Resume(r.routine);
			}
			if (pending != null)
				Load(pending);
		}

		public static void Run(float seconds) {
			for (float end = Time.time + seconds - step / 2; Time.time < end;)
				Frame();
		}

		// A touch at that screen point, seen by Input for one frame.
		public static void Tap(Vector3 point) {
			Input.mousePosition = point;
			Input.tapped = true;
			try {
				Frame();
			} finally {
				Input.tapped = false;
			}
		}

		internal static object Call(MonoBehaviour b, string method, object value = null) {
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : step)));
		}
	}
}
