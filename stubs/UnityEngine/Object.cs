// Stand-in for Unity's engine (not Unity itself): the object model that the game's scripts call, with
// only the members they use. Engine.cs beside it runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) && IsNull(b) || (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>Removed at the end of the frame; null is ignored.</summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.destroyQueue.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied in this stub; Unity also accepts a component or an
			// asset.
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(copies, null);
			foreach (Object made in copies.Values)
				if (made is Component) Engine.Remap((Component)made, copies);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.roots.Add(copy);
			copy.Awaken();
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return owner.GetComponentsInChildren<T>(includeInactive); }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public Camera camera { get { return owner.camera; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => { if (this != null) Engine.Call(this, methodName, null); }));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool mActive = true;
		/// <summary>
		/// Any tag is accepted here, whereas Unity throws when a tag that is not defined in the
		/// project is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			if (inScene) Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return Engine.roots.Contains(transform.root.gameObject); } }

		public void SetActive(bool value)
		{
			mActive = value;
			Awaken();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			Awaken();
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T && !component.destroyed) return component as T;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Tree(this))
				if (includeInactive || go.activeInHierarchy)
					foreach (Component component in go.components)
						if (component is T) found.Add(component as T);
			return found.ToArray();
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>Calls the method of that name on each script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour) Engine.Call((MonoBehaviour)component, methodName, value);
		}

		/// <summary>An active object by name, or by path "A/B" ("/A/B" from a root).</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			IEnumerable<GameObject> candidates = name.StartsWith("/") ? Engine.roots : Engine.All();
			foreach (GameObject go in candidates)
			{
				GameObject found = go.activeInHierarchy && go.name == parts[0] ? go : null;
				for (int i = 1; i < parts.Length && found != null; i++)
				{
					GameObject parent = found;
					found = null;
					foreach (Transform child in parent.transform.children)
						if (child.gameObject.activeSelf && child.name == parts[i]) { found = child.gameObject; break; }
				}
				if (found != null) return found;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.All())
				if (go.activeInHierarchy && go.tag == tag) found.Add(go);
			return found.ToArray();
		}

		/// <summary>Awake for each script that is now live: in the scene, active, and not yet awoken.</summary>
		internal void Awaken()
		{
			if (Engine.loading || !inScene || !activeInHierarchy) return;
			foreach (GameObject go in Engine.Tree(this))
				if (go.activeInHierarchy)
					foreach (Component component in go.components.ToArray())
					{
						MonoBehaviour script = component as MonoBehaviour;
						if (script != null && !script.awoken)
						{
							script.awoken = true;
							Engine.Call(script, "Awake", null);
						}
					}
		}

		internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
		{
			GameObject copy = new GameObject(name, false);
			copy.tag = tag;
			copy.mActive = mActive;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in components)
			{
				if (component is Transform) continue;
				Component made = component.Clone();
				made.owner = copy;
				if (made is MonoBehaviour) ((MonoBehaviour)made).awoken = ((MonoBehaviour)made).started = false;
				copy.components.Add(made);
				copies[component] = made;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// World position here is the parent's position plus the local one, ignoring the
			// parents' rotation and scale, which Unity applies.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				// Changing the parent keeps localPosition here, so the world position moves with
				// the new parent; Unity's parent setter keeps the world position instead.
				if (mParent != null) mParent.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}
}
