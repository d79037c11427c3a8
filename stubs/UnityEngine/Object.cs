// Stand-in for the Unity engine: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
// It holds state and runs the scripts' lifecycle through EngineHost; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// A destroyed object counts as null, as in the engine.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			// Unity also appends the type in parentheses; here only the name is given.
			return name;
		}

		/// <summary>
		/// Only registered prefabs are instantiated: their builder makes a fresh copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject prefab = original as GameObject;
			// Unity copies any object; here a scene object or a component throws the same
			// exception as null.
			if (!prefab || prefab.factory == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			return EngineHost.Build(prefab.factory);
		}

		public static void Destroy(Object obj)
		{
			if (obj)
				EngineHost.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return EngineHost.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => (Object)c);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Func<GameObject> factory;
		internal bool keep;
		private bool active = true;

		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
			foreach (Type type in types.Where(t => t != typeof(RectTransform)))
				AddComponent(type);
		}

		internal GameObject(string name, Func<GameObject> factory)
		{
			this.name = name;
			this.factory = factory;
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				foreach (MonoBehaviour mb in Tree(false).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
				{
					if (value)
						EngineHost.Wake(mb);
					else if (mb.awake && mb.enabled)
						EngineHost.Call(mb, "OnDisable");
				}
		}

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !active)
				yield break;
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject go in child.gameObject.Tree(includeInactive))
					yield return go;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Tree(includeInactive).SelectMany(go => go.components.OfType<T>()).ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>
		/// Calls the method on each script of the object, with the argument if it takes one.
		/// </summary>
		public void SendMessage(string method, object arg = null)
		{
			// A method that no script has is passed over silently, where Unity by default logs an
			// error.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				EngineHost.Call(mb, method, arg);
		}

		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return EngineHost.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } }

		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	public enum Space
	{
		World,
		Self
	}

	/// <summary>
	/// World position is the parent's plus the local one; rotation is kept in world space.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Unlike Unity, the parent's rotation does not turn the local offset, and a child's
			// rotation does not follow its parent's.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			rotation = relativeTo == Space.World ? Quaternion.AngleAxis(angle, axis) * rotation : rotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Vector3 target)
		{
			rotation = Quaternion.LookRotation(target - position);
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awake && gameObject.activeInHierarchy)
					EngineHost.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>
	/// Its Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable and OnDestroy are found
	/// by name, private ones too, and run by EngineHost.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			EngineHost.invokes.Add(Tuple.Create(this, methodName, EngineHost.time + time));
		}

		public void CancelInvoke(string methodName)
		{
			EngineHost.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName);
		}

		/// <summary>
		/// Runs to the first yield at once, then one step each frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// What the routine yields is never read, so a WaitForSeconds or a nested routine still
			// waits one frame; Unity honours both and returns a Coroutine.
			if (routine.MoveNext())
				EngineHost.coroutines.Add(Tuple.Create(this, routine));
		}
	}
}
