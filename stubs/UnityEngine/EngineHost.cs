// Stand-in for the Unity engine's player loop: the example registers its scene builders and prefabs
// here, loads the first scene and runs frames; keys and the mouse are set through Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static readonly List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		private static List<MonoBehaviour> building;
		internal static string pendingLevel;
		internal static float time;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			prefabs[path] = new GameObject(path, build);
		}

		/// <summary>
		/// Loads a scene at once, as at start-up; the scripts' LoadLevel waits for the end of the frame.
		/// </summary>
		public static void LoadScene(string name)
		{
			pendingLevel = name;
			LoadPending();
		}

		/// <summary>
		/// Destroys every object, kept ones too, and forgets pending work, as a new run of the game.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				DestroyNow(go);
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			pendingLevel = null;
			time = 0f;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			Input.EndFrame();
			PlayerPrefs.Reload();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			RunStarts();
			Each("FixedUpdate");
			RunStarts();
			Each("Update");
			Each("LateUpdate");
			time += Time.deltaTime;
			foreach (var invoke in invokes.Where(i => i.Item3 <= time).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.Item1)
					Call(invoke.Item1, invoke.Item2);
			}
			foreach (var routine in coroutines.ToList())
				if (!routine.Item1 || !Step(routine.Item2))
					coroutines.Remove(routine);
			foreach (Object obj in destroyQueue.ToList())
				DestroyNow(obj);
			destroyQueue.Clear();
			LoadPending();
			Input.EndFrame();
		}

		private static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
		}

		private static void RunStarts()
		{
			MonoBehaviour next;
			while ((next = behaviours.FirstOrDefault(mb => !mb.started && mb.awake && mb.isActiveAndEnabled)) != null)
			{
				next.started = true;
				Call(next, "Start");
			}
		}

		private static void Each(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && mb && mb.isActiveAndEnabled)
					Call(mb, method);
		}

		/// <summary>
		/// Builds objects, then runs their Awake and OnEnable, as the engine does after loading a scene
		/// or a prefab, so every field is wired before a script wakes.
		/// </summary>
		internal static GameObject Build(Func<GameObject> build)
		{
			List<MonoBehaviour> outer = building;
			building = new List<MonoBehaviour>();
			GameObject root = build();
			List<MonoBehaviour> built = building;
			building = outer;
			foreach (MonoBehaviour mb in built)
				Wake(mb);
			return root;
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
				return;
			behaviours.Add(mb);
			if (building != null)
				building.Add(mb);
			else
				Wake(mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb || !mb.gameObject.activeInHierarchy || (building != null && building.Contains(mb)))
				return;
			if (!mb.awake)
			{
				mb.awake = true;
				Call(mb, "Awake");
			}
			if (mb && mb.enabled)
				Call(mb, "OnEnable");
		}

		private static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			if (name == null)
				return;
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.Where(o => !Root(o).keep).ToList())
				DestroyNow(go);
			Application.loadedLevelName = name;
			Build(() => { scenes[name](); return null; });
			RunStarts();
		}

		private static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}

		private static void DestroyNow(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToList())
					DestroyNow(c);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				go.destroyed = true;
				return;
			}
			MonoBehaviour mb = obj as MonoBehaviour;
			if (mb != null && mb.awake)
			{
				if (mb.isActiveAndEnabled)
					Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			behaviours.Remove(mb);
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
			component.destroyed = true;
		}

		/// <summary>
		/// Calls a script's method by name, private or inherited, with the argument if it takes one.
		/// An exception is printed and the game goes on, as in the engine.
		/// </summary>
		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			var key = Tuple.Create(mb.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name && m.GetParameters().Length < 2);
				methods[key] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}
	}
}
