// Stand-in for the Unity engine (legacy Unity 4 API), not the engine: only the members that the game's
// scripts and the example call. Frames of 0.02 s, Invoke and Destroy in game time, straight-line
// NavMeshAgent moves, a plain Rigidbody; no renderer, physics engine or navigation mesh. Engine is the
// host's part: the example registers scenes with it, starts it and runs its frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return o is not null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }
		public static void Destroy(Object obj, float t) { Engine.delayed.Add(Tuple.Create(obj, Engine.time + t)); }

		/// <summary>
		/// The rotation argument is ignored and the copy faces the way the source does, unlike
		/// Unity, which gives the copy that rotation. A component passed in fails the cast here,
		/// while Unity copies its object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = source.Clone(position - source.transform.position);
			copy.name += "(Clone)";
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Joins the current scene.</summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.Scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Engine.Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.Scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		/// <summary>
		/// A message that no component handles is dropped in silence, unlike Unity, which by
		/// default logs an error when a message has no receiver.
		/// </summary>
		public void SendMessage(string methodName) {
			if (activeInHierarchy)
				foreach (var b in components.OfType<MonoBehaviour>().ToList())
					b.Call(methodName);
		}

		internal GameObject Clone(Vector3 offset) {
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.position = transform.position + offset;
			copy.transform.forward = transform.forward;
			foreach (var c in components.Skip(1))
				copy.components.Add(c.Copy(copy));
			foreach (var child in transform.children)
				child.gameObject.Clone(offset).transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// MemberwiseClone copies fields as they stand, so a reference to an object inside the
		/// copied hierarchy still points at the original. Unity instead points such references at
		/// the copies.
		/// </summary>
		internal Component Copy(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b) b.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Engine.time + time)); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(c => c.Item1 == this && c.Item2 == methodName); }

		internal void Call(string methodName) {
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component {
		Vector3 world;
		Transform up;
		internal Vector3 forward = Vector3.forward;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>World position; children move with it.</summary>
		public Vector3 position {
			get { return world; }
			set {
				var moved = value - world;
				world = value;
				foreach (var c in children) c.position += moved;
			}
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return up; }
			set {
				if (up is not null) up.children.Remove(this);
				up = value;
				if (value is not null) value.children.Add(this);
			}
		}

		public Transform root { get { return up is null ? this : up.root; } }

		public void Translate(Vector3 v) {
			var right = Vector3.Cross(Vector3.up, forward).normalized;
			position += right * v.x + Vector3.Cross(forward, right) * v.y + forward * v.z;
		}

		public void LookAt(Vector3 point) {
			if (Vector3.Distance(point, world) > 0) forward = (point - world).normalized;
		}
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		/// <summary>The clip last played.</summary>
		public string clip;

		/// <summary>
		/// Any name is recorded, unlike Unity, which plays only a clip that the component holds and
		/// returns whether it did.
		/// </summary>
		public void Play(string animation) { clip = animation; }
	}

	public enum WrapMode { Default, Once }

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
		internal Vector3 velocity;

		/// <summary>Mass 1: the force is added to the velocity.</summary>
		public void AddForce(Vector3 force) {
			// The whole force is added at once, unlike Unity's default force mode, which adds the
			// force times the physics step divided by the mass.
			if (!isKinematic) velocity += force;
		}
	}

	public class BoxCollider : Behaviour {
	}

	/// <summary>Moves its object straight toward the destination; no mesh is modelled.</summary>
	public class NavMeshAgent : Behaviour {
		public float speed;
		internal Vector3? destination;

		public void SetDestination(Vector3 target) { destination = target; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Random {
		static readonly System.Random numbers = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// This is a fixed frame scaled by timeScale, unlike Unity, where it is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	/// <summary>Kept in memory; Save writes them to the file that Engine.Start read them from.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value)); }

		internal static void Load(string path) {
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (var pair in File.ReadAllLines(path).Select(l => l.Split('=')))
					values[pair[0]] = int.Parse(pair[1]);
		}
	}

	public static class Application {
		/// <summary>Replaces the current scene at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.next = index; }
		/// <summary>
		/// The address is printed and nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Opening " + url); }
		public static void Quit() {
			PlayerPrefs.Save();
			Engine.Quitted = true;
		}
	}

	/// <summary>The host's part: scenes by index, the program's start and its frames.</summary>
	public static class Engine {
		/// <summary>Builders of the scenes, by index; each makes its objects with new GameObject.</summary>
		public static readonly List<Action> Scenes = new List<Action>();
		/// <summary>The current scene's objects, oldest first.</summary>
		public static List<GameObject> Scene = new List<GameObject>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool Quitted;

		internal static float time;
		internal static int next = -1;
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Tuple<Object, float>> delayed = new List<Tuple<Object, float>>();

		/// <summary>Starts the program: reads the saved preferences from the file and loads scene 0.</summary>
		public static void Start(string prefsFile) {
			PlayerPrefs.Load(prefsFile);
			Quitted = false;
			time = 0;
			invokes.Clear();
			doomed.Clear();
			delayed.Clear();
			Load(0);
		}

		/// <summary>Takes an object and its children out of the scene, to be instantiated.</summary>
		public static GameObject Prefab(GameObject original) {
			Scene.Remove(original);
			foreach (var c in original.transform.children) Prefab(c.gameObject);
			return original;
		}

		/// <summary>One frame: Start, the player's input, Update, agents and bodies, due Invokes, then
		/// destroys and a scene load.</summary>
		public static void Step(Action input = null) {
			time += Time.deltaTime;
			var behaviours = Scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started && Running(b))) {
				b.started = true;
				b.Call("Start");
			}
			if (input != null) input();
			foreach (var b in behaviours.Where(b => b.started)) {
				if (Running(b)) b.Call("Update");
			}
			foreach (var g in Scene.Where(g => g.activeInHierarchy).ToList()) Move(g);
			foreach (var c in invokes.Where(c => c.Item3 <= time).ToList()) {
				if (invokes.Remove(c)) c.Item1.Call(c.Item2);
			}
			foreach (var d in delayed.Where(d => d.Item2 <= time).ToList()) {
				delayed.Remove(d);
				doomed.Add(d.Item1);
			}
			foreach (var o in doomed.ToList()) Kill(o);
			doomed.Clear();
			if (next >= 0) {
				foreach (var g in Scene.ToList()) Kill(g);
				Load(next);
			}
		}

		static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Move(GameObject g) {
			var agent = g.GetComponent<NavMeshAgent>();
			if (agent != null && agent.enabled && agent.destination.HasValue) {
				var way = agent.destination.Value - g.transform.position;
				var step = agent.speed * Time.deltaTime;
				g.transform.position = way.magnitude <= step ? agent.destination.Value : g.transform.position + way.normalized * step;
			}
			var body = g.GetComponent<Rigidbody>();
			if (body != null && !body.isKinematic) {
				if (body.useGravity) body.velocity.y -= 9.81f * Time.deltaTime;
				g.transform.position += body.velocity * Time.deltaTime;
			}
		}

		static void Load(int index) {
			next = -1;
			Scene = new List<GameObject>();
			Scenes[index]();
		}

		static void Kill(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				g.transform.parent = null;
				foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
				foreach (var c in g.components) Kill(c);
				Scene.Remove(g);
			}
			o.destroyed = true;
			invokes.RemoveAll(c => ReferenceEquals(c.Item1, o));
		}
	}
}
