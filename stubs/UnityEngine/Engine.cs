// Stand-in for Unity's engine (not Unity itself): the part that a host drives. It loads a scene that
// the host builds, runs frames (Awake, Start, Update, Invoke, end-of-frame Destroy) at a fixed frame
// time, and sends messages to scripts by name, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static bool loading;

		/// <summary>Seconds a frame takes; fixed, so runs repeat.</summary>
		public static float frameTime = 1 / 60f;
		public static bool quitRequested;

		/// <summary>Empties the engine and its saved settings, builds a scene, then wakes it as Unity does on load.</summary>
		public static void Load(Action buildScene)
		{
			roots.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			prefabs.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = 0;
			Screen.width = 800;
			Screen.height = 480;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.escapeReleased = false;
			AudioListener.volume = 1;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			quitRequested = false;
			loading = true;
			buildScene();
			loading = false;
			foreach (GameObject go in roots.ToArray()) go.Awaken();
		}

		/// <summary>Takes the object out of the scene as a prefab that Resources.Load serves under each name.</summary>
		public static void AddPrefab(GameObject prefab, params string[] names)
		{
			roots.Remove(prefab);
			foreach (string name in names) prefabs[name] = prefab;
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime;
			Time.time += frameTime;
			List<MonoBehaviour> scripts = Live();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && IsLive(script)) { script.started = true; Call(script, "Start", null); }
			foreach (MonoBehaviour script in scripts)
				if (script.started && IsLive(script)) Call(script, "Update", null);
			foreach (KeyValuePair<float, Action> due in invokes.ToArray())
				if (due.Key <= Time.time) { invokes.Remove(due); due.Value(); }
			foreach (Object obj in destroyQueue.ToArray()) Remove(obj);
			destroyQueue.Clear();
			Input.escapeReleased = false;
		}

		/// <summary>Sends a message to every live script, as Unity does for OnApplicationPause.</summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (MonoBehaviour script in Live()) Call(script, methodName, value);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in All())
				foreach (Component component in go.components)
					if (component is MonoBehaviour && IsLive((MonoBehaviour)component)) scripts.Add((MonoBehaviour)component);
			return scripts;
		}

		static bool IsLive(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy && script.gameObject.inScene;
		}

		static void Remove(Object obj)
		{
			GameObject go = obj as GameObject;
			if (obj.destroyed) return;
			if ((object)go == null)
			{
				((Component)obj).owner.components.Remove((Component)obj);
				obj.destroyed = true;
				return;
			}
			foreach (GameObject part in Tree(go))
			{
				part.destroyed = true;
				foreach (Component component in part.components) component.destroyed = true;
			}
			go.transform.parent = null;
		}

		internal static IEnumerable<GameObject> Tree(GameObject top)
		{
			yield return top;
			foreach (Transform child in top.transform.children.ToArray())
				foreach (GameObject go in Tree(child.gameObject)) yield return go;
		}

		/// <summary>Every object in the scene, parents before children.</summary>
		public static IEnumerable<GameObject> All()
		{
			foreach (GameObject root in roots.ToArray())
				foreach (GameObject go in Tree(root)) yield return go;
		}

		/// <summary>Calls a message method found by name at any visibility; a class's own replaces its base's.</summary>
		internal static void Call(MonoBehaviour script, string methodName, object value)
		{
			string key = script.GetType().FullName + "." + methodName;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type type = script.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (MethodInfo candidate in type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (candidate.Name == methodName && candidate.GetParameters().Length <= 1) { method = candidate; break; }
				messages[key] = method;
			}
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}

		/// <summary>Points a copied script's references into the copy, as Instantiate does for serialized fields.</summary>
		internal static void Remap(Component copy, Dictionary<Object, Object> copies)
		{
			for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object value = field.GetValue(copy);
					Object target;
					if (value is Object && copies.TryGetValue((Object)value, out target))
						field.SetValue(copy, target);
					else if (value is Object[])
					{
						Array items = (Array)((Array)value).Clone();
						for (int i = 0; i < items.Length; i++)
							if (items.GetValue(i) != null && copies.TryGetValue((Object)items.GetValue(i), out target)) items.SetValue(target, i);
						field.SetValue(copy, items);
					}
				}
		}
	}
}
