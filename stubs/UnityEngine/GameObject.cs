// Stands in for the Unity engine: UnityEngine.GameObject (a scene object holding components; active flags; Find by name or path).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_Placeholder;     // a blank stand-in for an object the scene or the art would have held
		internal bool m_Asset;           // a loaded prefab: not in the scene
		internal bool m_DontDestroy;

		/// <summary>
		/// Any int is kept as the layer here, while Unity accepts a layer only from 0 to 31 and
		/// logs an error for other values.
		/// </summary>
		public int layer;
		string m_Tag = "Untagged";
		/// <summary>
		/// Any string is taken as a tag here; Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, EngineHost.s_BuildingAsset) { }
		// made with its components named, it holds just those (even as a part of a prefab)
		public GameObject(string name, params Type[] components) : this(name, EngineHost.s_BuildingAsset)
		{
			m_Placeholder = false;
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			m_Name = name;
			m_Asset = asset;
			m_Placeholder = asset && EngineHost.s_BuildingAsset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset) EngineHost.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }

		// ---- active flags ----
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				return (object)p == null || p.m_GameObject.activeInHierarchy;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			EngineHost.ChangeActive(this, delegate { m_ActiveSelf = value; });
		}

		public void SetActiveRecursively(bool state)
		{
			EngineHost.ChangeActive(this, delegate { SetSelfRecursive(this, state); });
		}
		static void SetSelfRecursive(GameObject go, bool state)
		{
			go.m_ActiveSelf = state;
			foreach (Transform c in go.m_Transform.m_Children.ToArray()) SetSelfRecursive(c.m_GameObject, state);
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return EngineHost.AddComponent(this, componentType); }
		public Component AddComponent(string className)
		{
			Type t = EngineHost.FindType(className);
			return t == null ? null : AddComponent(t);
		}

		// a component that the scene or the art would have held on this blank object; a saved script's
		// public arrays are never null (the serializer gives an empty one)
		Component AddBlank(Type type)
		{
			Component c = AddComponent(type);
			if ((object)c != null) c.OnPlaceholder();
			if (c is MonoBehaviour)
				foreach (System.Reflection.FieldInfo f in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
					if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			if (m_Placeholder && EngineHost.CanAdd(type)) return AddBlank(type);
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (c.GetType().Name == type) return c;
			if (m_Placeholder)
			{
				Type t = EngineHost.FindType(type);
				if (t != null && EngineHost.CanAdd(t)) return AddBlank(t);
			}
			return null;
		}

		public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }
		public Component[] GetComponents(Type type)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type type)
		{
			Component c = FindInChildren(this, type);
			if ((object)c == null && m_Placeholder && EngineHost.CanAdd(type)) return AddBlank(type);
			return c;
		}
		static Component FindInChildren(GameObject go, Type type)
		{
			if (!go.activeInHierarchy) return null;
			foreach (Component c in go.m_Components)
				if (type.IsInstanceOfType(c)) return c;
			foreach (Transform t in go.m_Transform.m_Children)
			{
				Component c = FindInChildren(t.m_GameObject, type);
				if ((object)c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> r = new List<Component>();
			CollectInChildren(this, type, includeInactive, r);
			return r.ToArray();
		}
		static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> r)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components)
				if (type.IsInstanceOfType(c)) r.Add(c);
			foreach (Transform t in go.m_Transform.m_Children)
				CollectInChildren(t.m_GameObject, type, includeInactive, r);
		}

		internal static T[] Cast<T>(Component[] a)
		{
			T[] r = new T[a.Length];
			for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i];
			return r;
		}

		// the shortcuts of Unity 4
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		// ---- messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>
		/// options is ignored, so no error comes when RequireReceiver finds no method to call;
		/// Unity logs an error in that case.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options) { EngineHost.Send(this, methodName, value); }
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			EngineHost.Send(this, methodName, value);
			foreach (Transform t in m_Transform.m_Children.ToArray()) t.m_GameObject.BroadcastMessage(methodName, value, options);
		}

		// ---- finding ----
		public static GameObject Find(string name) { return EngineHost.Find(name); }
		/// <summary>
		/// A tag that is not defined gives an empty array here, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in EngineHost.AllGameObjects())
				if (go.m_Tag == tag && go.activeInHierarchy) r.Add(go);
			return r.ToArray();
		}
	}
}
