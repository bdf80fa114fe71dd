// Stands in for the Unity engine: UnityEngine.Object (names, Unity's "fake null", Destroy, Instantiate, finding objects).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{

	public class Object
	{
		static int s_NextID;
		internal int m_InstanceID = ++s_NextID;
		internal bool m_Destroyed;
		internal string m_Name = "";

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_InstanceID; }

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = (object)x == null, yn = (object)y == null;
			if (xn && yn) return true;
			if (yn) return x.m_Destroyed;
			if (xn) return y.m_Destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		// ---- destroying ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineHost.ScheduleDestroy(obj, t);
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			// allowDestroyingAssets is not passed on; Unity refuses to destroy an asset unless it
			// is true.
			EngineHost.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if ((object)go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		// ---- copying ----
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The thing you want to instantiate is null.");
			return EngineHost.Clone(original, null, null);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The thing you want to instantiate is null.");
			return EngineHost.Clone(original, position, rotation);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		// ---- finding ----
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			return EngineHost.FindObjectsOfType(type).ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<Object> l = EngineHost.FindObjectsOfType(typeof(T));
			T[] r = new T[l.Count];
			for (int i = 0; i < r.Length; i++) r[i] = (T)l[i];
			return r;
		}
	}

	// ---- attributes the scripts carry ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : System.Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : System.Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : System.Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : System.Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
}
