// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members the
// game's scripts call, and Engine, through which the host registers the build list and steps frames.
// Nothing is rendered or played: what a player would see or hear prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) => o != null;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Awake runs as the component is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		/// <summary>
		/// Calls the method of that name, public or not, on every script of an active object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				received |= script.Call(methodName, value);
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

		readonly Dictionary<string, int> cancels = new Dictionary<string, int>();

		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time, cancels.GetValueOrDefault(methodName)));

		/// <summary>
		/// Drops the calls of that name invoked so far.
		/// </summary>
		public void CancelInvoke(string methodName) => cancels[methodName] = cancels.GetValueOrDefault(methodName) + 1;

		IEnumerator Later(string methodName, float time, int cancelled)
		{
			yield return new WaitForSeconds(time);
			if (cancels.GetValueOrDefault(methodName) == cancelled)
				Call(methodName);
		}

		public static void print(object message) => Console.WriteLine(message);

		internal bool Call(string methodName, object value = null)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			return method != null;
		}
	}

	/// <summary>
	/// Positions are world positions; the parent only joins objects into a hierarchy.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		Vector3 euler;

		public Vector3 eulerAngles
		{
			get => euler;
			set => euler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
		}

		public Transform GetChild(int index) => Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ElementAt(index);

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		// Near-equality, as the engine's own.
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		/// <summary>
		/// Turns around z, then x, then y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			float h = MathF.PI / 360, cx = MathF.Cos(x * h), sx = MathF.Sin(x * h), cy = MathF.Cos(y * h), sy = MathF.Sin(y * h), cz = MathF.Cos(z * h), sz = MathF.Sin(z * h);
			return new Quaternion { x = cy * sx * cz + sy * cx * sz, y = sy * cx * cz - cy * sx * sz, z = cy * cx * sz - sy * sx * cz, w = cy * cx * cz + sy * sx * sz };
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Mathf
	{
		internal static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;

		internal static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		/// <summary>
		/// Lerps the short way round.
		/// </summary>
		public static float LerpAngle(float a, float b, float t)
		{
			float d = Repeat(b - a, 360);
			return Lerp(a, a + (d > 180 ? d - 360 : d), t);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect = 16f / 9f;

		/// <summary>
		/// A perspective projection: 0 to 1 across the view, z the depth in front of the camera.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var e = transform.eulerAngles;
			var q = Quaternion.Euler(e.x, e.y, e.z);
			var p = new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = q.w } * (position - transform.position);
			float h = MathF.Tan(fieldOfView * MathF.PI / 360) * p.z;
			return new Vector3(p.x / (h * aspect) / 2 + 0.5f, p.y / h / 2 + 0.5f, p.z);
		}
	}

	public class Animator : Behaviour
	{
		public bool applyRootMotion = true;
		public string state = "";
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName) => state = stateName;

		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider { }

	public class Collision
	{
		public Collider collider;
	}

	public class MeshRenderer : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip?.name);
	}

	/// <summary>
	/// Kept in memory; an unset key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => ints[key] = value;

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void DeleteAll() => ints.Clear();
	}

	public static class Application
	{
		public static int loadedLevel => Engine.current;

		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

		public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

		public static void Quit() => Console.WriteLine("Quit");
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// The host sets the touches of each frame.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		internal int scene;
	}

	[AttributeUsage(AttributeTargets.All)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// The host's side of the engine: the build list, the current scene's objects and the frame step.
	/// </summary>
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static int current = -1, next = -1;
		internal static AsyncOperation loading;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>
		/// Replaces the current scene's objects with what the scene's builder makes.
		/// </summary>
		public static void Load(int index)
		{
			objects.Clear();
			routines.Clear();
			loading = null;
			next = -1;
			current = index;
			scenes[index].build();
			Console.WriteLine("Scene loaded: " + scenes[index].name);
		}

		/// <summary>
		/// Loads a scene asked for since the last frame, then runs Start once, FixedUpdate, Update, the
		/// coroutines and Invoke calls that are due, and LateUpdate on the active, enabled scripts.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			if (loading != null && loading.allowSceneActivation)
				next = loading.scene;
			if (next >= 0)
				Load(next);
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var method in new[] { "Start", "FixedUpdate", "Update", null, "LateUpdate" })
			{
				if (method == null)
					RunRoutines();
				else
					foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
						// Start is for the scripts that have not started, the rest for those that have.
						if (script.enabled && script.gameObject.activeInHierarchy && script.started == (method != "Start"))
						{
							script.started = true;
							script.Call(method);
						}
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		/// <summary>
		/// Scaled time runs the waits; a routine whose object is inactive is stopped.
		/// </summary>
		static void RunRoutines()
		{
			foreach (var r in routines.ToList())
			{
				bool active = r.owner.gameObject.activeInHierarchy;
				if (active && r.due > Time.time)
					continue;
				routines.Remove(r);
				if (active)
					Resume(r.owner, r.routine);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// A scene asked for is loaded at the start of the next frame.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;

		public static void LoadScene(string sceneName) => LoadScene(Index(sceneName));

		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.loading = new AsyncOperation { scene = Index(sceneName) };

		static int Index(string sceneName) => Engine.scenes.FindIndex(s => s.name == sceneName);
	}
}
