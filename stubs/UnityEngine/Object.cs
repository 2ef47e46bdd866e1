// Stand-in for the game engine (UnityEngine), not the engine itself: objects, components and their
// lifecycle (Awake, Start, Update, OnGUI, coroutines, Invoke, Destroy, SendMessage), with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object; a destroyed object compares equal to null, as in the engine.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Copies a game object with its children and components; references inside the copy point at the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// An Object that is neither a GameObject nor a Component throws InvalidCastException
			// here, whereas Unity's Instantiate also copies other objects, a ScriptableObject for
			// one.
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				if (!(o is Component c)) continue;
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object nv)) f.SetValue(c, nv);
				}
			}
			copy.Activate();
			return original is GameObject ? copy : map[original];
		}

		private static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name);
			go.activeSelf = src.activeSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// As the engine's serializer does: a new instance (field initializers run), then the public fields copied.
				var nc = (Component)Activator.CreateInstance(c.GetType());
				// Only public fields of the types Serialized accepts are copied. Unity also copies
				// private fields marked SerializeField and fields of its own Serializable classes
				// and structs.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (Serialized(f.FieldType)) f.SetValue(nc, f.GetValue(c));
				}
				nc.gameObject = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			go.transform.parent = parent;
			foreach (Transform child in src.transform.children) Clone(child.gameObject, go.transform, map);
			return go;
		}

		private static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
				// Components are only flagged as destroyed, with no OnDisable or OnDestroy call,
				// unlike Unity's DestroyImmediate.
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent = null;
				Engine.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keep = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>
		/// Calls the named method (private too) on this component, when it has one.
		/// </summary>
		internal bool Call(string methodName, object value = null)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName) continue;
					int n = m.GetParameters().Length;
					if (n > 1 || (n == 1 && value == null)) continue;
					m.Invoke(this, n == 0 ? null : new[] { value });
					return true;
				}
			}
			return false;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.PendingInvoke { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}
	}

	public class ScriptableObject : Object
	{
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal bool done;

		/// <summary>
		/// Resumes the routine until it yields something to wait for, or ends.
		/// </summary>
		internal void Step()
		{
			waiting = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				waiting = top.Current is WaitForSeconds w ? (object)(Time.time + w.seconds) : top.Current;
				return;
			}
			done = true;
		}

		internal bool Ready()
		{
			switch (waiting)
			{
				case float until: return Time.time >= until;
				case WWW www: return www.isDone;
				case Coroutine co: return co.done;
				default: return true;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
