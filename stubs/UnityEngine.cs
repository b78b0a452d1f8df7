// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves: not Unity, only the
// members that the game's scripts call, behaving as Unity does where the scripts depend on it. There is
// no physics, rendering or sound output: the host (example/) sets what those would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		// Takes the object out at once; a GameObject goes with its components and children.
		public static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (var c in g.components) c.destroyed = true;
				foreach (var child in g.transform.children.ToArray()) Destroy(child.gameObject);
				g.transform.parent = null;
				Engine.objects.Remove(g);
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		// Every object gets a RectTransform, so a UI object's GetComponent<RectTransform>() finds it.
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Awake runs as the component is added.
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		// The object itself first, then its children depth first; inactive ones are left out.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeSelf) return;
			found.AddRange(components.OfType<T>());
			foreach (var child in transform.children) child.gameObject.Collect(found);
		}

		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the IEnumerator method of that name at once, up to its first yield.
		public void StartCoroutine(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.StartRoutine(this, methodName, (IEnumerator)method.Invoke(this, null));
		}

		// Ends every coroutine of that name on this behaviour, the calling one included.
		public void StopCoroutine(string methodName)
		{
			foreach (var r in Engine.routines.Where(r => r.owner == this && r.name == methodName)) r.stopped = true;
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	// Enumerates its children, as in Unity.
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Positions and rotations are kept in world space; no object here has a rotated parent.
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		public int childCount => children.Count;

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin;
		public Vector2 offsetMax;
		public Rect rect => new Rect(0, 0, sizeDelta.x, sizeDelta.y);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => "(" + Engine.Num(x) + ", " + Engine.Num(y) + ")";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString() => "(" + Engine.Num(x) + ", " + Engine.Num(y) + ", " + Engine.Num(z) + ")";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			float half = degrees * Mathf.Deg2Rad / 2, s = Mathf.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, Mathf.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Cross(u, v);
			return v + q.w * t + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;

		// The shortest difference between two angles, -180 to 180.
		public static float DeltaAngle(float current, float target)
		{
			float d = (target - current) % 360;
			if (d > 180) d -= 360;
			if (d < -180) d += 360;
			return d;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Application
	{
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static string loadedLevelName { get; internal set; }
		// There is no browser here: the address is printed.
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	// Keeps its ints in a file in the working folder, so progress lasts from one run to the next.
	public static class PlayerPrefs
	{
		public const string File = "playerprefs.txt";
		static SortedDictionary<string, int> prefs;

		static SortedDictionary<string, int> Prefs => prefs ??= new SortedDictionary<string, int>(
			System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>(),
			StringComparer.Ordinal);

		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		public static void Save() => System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		// Set by the host, as the device would.
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool GetKey(string name) => held.Contains(name);
		// The host's part: holds or lets go a key.
		public static void SetKey(string name, bool down)
		{
			if (down) held.Add(name); else held.Remove(name);
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// No physics engine: a ray finds nothing.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			return false;
		}
	}

	// No physics engine: the velocity is what the host sets; the last force added is kept.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public Vector3 addedForce;
		public void AddForce(Vector3 force) => addedForce = force;
	}

	public struct WheelHit
	{
		public Collider collider;
	}

	// Keeps the torques and steer angle set on it; the host sets its rpm and what it stands on.
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public Collider ground;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animation : Behaviour
	{
		// The clip last played.
		public string clip;

		public bool Play(string animation)
		{
			clip = animation;
			return true;
		}
	}

	public class Canvas : Behaviour { }

	public class Camera : Behaviour { }

	// A blank placeholder with a name.
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's part, not Unity's API: Unity's player loads the scenes and runs the frames; the host
	// says how each scene is built and runs the frames through these members.
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public bool stopped;
			public double until;
			public int frame;
		}

		public const float FrameTime = 0.02f;
		public static Action<string> BuildScene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static string pendingScene;
		static double now, fixedDebt;
		static int frameCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static string Num(float f) => f.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);

		// Every object not marked DontDestroyOnLoad goes, then the named scene is built.
		public static void Load(string scene)
		{
			foreach (var g in objects.Where(g => !g.keep && g.transform.parent is null).ToArray()) Object.Destroy(g);
			Application.loadedLevelName = scene;
			BuildScene(scene);
		}

		// Everything goes, DontDestroyOnLoad or not, as when the game is closed.
		public static void Clear()
		{
			foreach (var g in objects.ToArray()) Object.Destroy(g);
			pendingScene = null;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.acceleration = Input.mousePosition = Vector3.zero;
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			behaviours.RemoveAll(b => b.destroyed);
			var live = behaviours.ToArray();
			foreach (var b in live)
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Call(b, "Start");
				}
			for (fixedDebt += Time.deltaTime; fixedDebt >= FrameTime - 1e-6; fixedDebt -= FrameTime) Each(live, "FixedUpdate");
			Each(live, "Update");
			foreach (var r in routines.ToArray())
				if (r.stopped || r.owner.destroyed) routines.Remove(r);
				else if (r.frame < frameCount && now >= r.until - 1e-6) Step(r);
			Each(live, "LateUpdate");
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		static void Each(MonoBehaviour[] live, string message)
		{
			foreach (var b in live) if (b.started && b.isActiveAndEnabled) Call(b, message);
		}

		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			var r = new Routine { owner = owner, name = name, body = body };
			routines.Add(r);
			Step(r);
		}

		// WaitForSeconds counts scaled time; any other yield waits a frame.
		static void Step(Routine r)
		{
			r.frame = frameCount;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.WriteLine(e); more = false; }
			if (!more || r.stopped) routines.Remove(r);
			else r.until = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal static void Call(Component c, string message, params object[] args)
		{
			var type = c.GetType();
			if (!methods.TryGetValue((type, message), out var m))
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length) Invoke(m, c, args);
		}

		// As in Unity, a script's exception is logged and the game goes on.
		public static void Invoke(MethodInfo method, Component c, params object[] args)
		{
			try { method.Invoke(c, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}
	}
}
