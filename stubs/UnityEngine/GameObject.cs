// Stand-in for the game engine (UnityEngine): game objects, transforms and the frame driver that the
// host example and the tests use in place of the engine's player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;

		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Activate();
		}

		/// <summary>
		/// Wakes the components of this object and its children that are active and not yet awake.
		/// </summary>
		internal void Activate()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				if (c.awoken) continue;
				c.awoken = true;
				c.Call("Awake");
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Activate();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Activate();
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T c = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (c != null) break;
				c = child.gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		/// <summary>
		/// Calls the named method (private too) on every component of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray()) c.Call(methodName, value);
		}
	}

	public class Transform : Component
	{
		private Transform parentTr;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTr; }
			set
			{
				if (parentTr != null) parentTr.children.Remove(this);
				parentTr = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return parentTr == null ? localPosition : parentTr.position + parentTr.rotation * localPosition; }
			set { localPosition = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position); }
		}

		public Quaternion rotation
		{
			get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
			set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}
	}

	/// <summary>
	/// The frame driver: the host example and the tests call it where the engine's player loop would run.
	/// </summary>
	public static class Engine
	{
		internal class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		private static int pendingLevel = -1;
		internal static string pressedGui;

		/// <summary>Active objects of the scene, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Registers the builder of a scene index, run by Application.LoadLevel.</summary>
		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>Registers a built object as the prefab under a Resources path; it leaves the scene and is only copied.</summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			Forget(prefab);
			prefab.activeSelf = true;
			prefabs[path] = prefab;
		}

		private static void Forget(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Forget(child.gameObject);
		}

		/// <summary>Presses the OnGUI button with this text in the next frame.</summary>
		public static void PressGui(string text) { pressedGui = text; }

		/// <summary>Destroys every object (so a kept reference compares equal to null, as after a new start), forgets every prefab, scene and pending call, and sets the clock to zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.DestroyImmediate(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			prefabs.Clear(); scenes.Clear();
			pendingLevel = -1; pressedGui = null; Time.time = 0f;
		}

		internal static void LoadLevel(int index) { pendingLevel = index; }

		/// <summary>Loads the scene now (as at the end of a frame).</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keep) Object.DestroyImmediate(go);
			}
			Application.loadedLevel = index;
			scenes[index]();
		}

		/// <summary>Runs one frame of deltaTime virtual seconds.</summary>
		public static void Frame(float deltaTime = 0.1f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
			{
				if (b.started || !Alive(b)) continue;
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in live) if (Alive(b)) b.Call("Update");
			foreach (PendingInvoke i in invokes.ToArray())
			{
				if (i.due > Time.time) continue;
				invokes.Remove(i);
				if (i.target != null) i.target.Call(i.method);
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner == null || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (co.Ready()) co.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Behaviours()) if (b.started) b.Call("OnGUI");
			pressedGui = null;
			foreach (var d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroyQueue.Remove(d);
				Object.DestroyImmediate(d.Key);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		/// <summary>Runs frames for the given virtual seconds.</summary>
		public static void Run(float seconds, float deltaTime = 0.1f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		/// <summary>Runs frames until the condition holds (requests run in real time), or the real timeout passes.</summary>
		public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f)
		{
			DateTime end = DateTime.Now.AddSeconds(timeoutSeconds);
			while (!condition())
			{
				if (DateTime.Now > end) return false;
				Frame();
				System.Threading.Thread.Sleep(5);
			}
			return true;
		}

		private static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Alive).ToList();
		}
	}
}
