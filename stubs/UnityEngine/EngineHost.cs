// Stands in for the Unity engine: the player loop (frames, Start/Update, Invoke, coroutines, destroys, level loads)
// that the start program (stubs/Player) and the tests drive.
// One RunFrame: time advances by FrameTime * Time.timeScale; this frame's input; Start of components not yet started;
// FixedUpdate for each fixed step that falls in the frame; Update; LateUpdate; due Invokes; coroutines (null, WaitForSeconds,
// nested, AsyncOperation, WWW); OnGUI; WaitForEndOfFrame coroutines; due destroys; then a pending level load and LevelLoaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the whole scene in static lists (objects, behaviours, coroutines, invokes, pending
	/// destroys) that AddComponent, Clone, the destroy paths and RunFrame all share, so Reset must
	/// run between tests to clear them together with Time, Input and the other stubbed statics.
	/// Script methods are found by reflection in FindMethod and cached by type, name and argument
	/// count.
	/// </summary>
	public static class EngineHost
	{
		public static string ResourcesPath = "Resources";
		public static string PersistentDataPath = ".";
		public static Action<string> LevelBuilder;
		public static float FrameTime = 1f / 30f;
		public static Action<string> LevelLoaded;   // called after a level load that RunFrame made (LoadLevelNow itself calls nothing)
		// fills the blank prefab Resources.Load made for a path (children and components, as the art would have held);
		// objects made while it runs belong to the prefab, not to the scene
		public static Action<string, GameObject> PrefabBuilder;
		internal static bool s_BuildingAsset;

		public static string PendingLevel { get { return s_PendingLevel; } }
		public static bool QuitRequested { get { return s_QuitRequested; } }

		// Exceptions thrown by the scripts' callbacks (Unity logs them and goes on); each new kind is also printed to stderr.
		public static readonly List<Exception> Exceptions = new List<Exception>();

		internal static string s_PendingLevel;
		internal static bool s_QuitRequested;
		internal static List<AsyncOperation> s_PendingLevelOps = new List<AsyncOperation>();

		static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static HashSet<string> s_Reported = new HashSet<string>();
		static float s_FixedTime;

		class InvokeEntry
		{
			public MonoBehaviour m_Owner;
			public string m_Method;
			public float m_Time;
			public float m_Repeat;
		}

		// ---------------- public API ----------------

		public static IEnumerable<GameObject> AllGameObjects()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed) r.Add(go);
			return r;
		}

		public static void PressKey(KeyCode key) { Input.PressKey(key, Time.s_FrameCount); }
		public static void Press(Vector2 screenPos, int finger = 1) { Input.Press(finger, screenPos, Time.s_FrameCount); }
		public static void Release(int finger = 1) { Input.Release(finger, Time.s_FrameCount); }
		// the OnGUI button labelled so reports pressed in the next OnGUI pass
		public static void PressGUIButton(string label) { s_GUIPress = label; }
		static string s_GUIPress;

		// enters text on the on-screen keyboard the scripts opened last (TouchScreenKeyboard.Open) and closes it as done;
		// false if no keyboard is open
		public static bool TypeOnKeyboard(string text)
		{
			TouchScreenKeyboard k = TouchScreenKeyboard.s_Last;
			if (k == null || !k.active) return false;
			k.text = text;
			k.done = true;
			k.active = false;
			return true;
		}

		// the URLs Application.OpenURL was asked to open (nothing is opened)
		public static readonly List<string> OpenedURLs = new List<string>();

		public static void LoadLevelNow(string name)
		{
			s_PendingLevel = null;
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			Application.s_LoadedLevelName = name;
			Time.s_LevelLoadTime = Time.s_Time;
			if (LevelBuilder != null) LevelBuilder(name);
			foreach (AsyncOperation op in s_PendingLevelOps.ToArray())
				if (op.m_Level == name) { op.m_IsDone = true; op.m_Progress = 1f; s_PendingLevelOps.Remove(op); }
		}

		public static void RunFrame()
		{
			float dt = FrameTime * Time.timeScale;
			Time.s_FrameCount++;
			Time.s_DeltaTime = dt;
			Time.s_Time += dt;
			Time.s_RealTime += FrameTime;
			Input.BeginFrame(Time.s_FrameCount);

			MonoBehaviour[] list = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in list)
			{
				if (mb.m_Started || !Runs(mb)) continue;
				mb.m_Started = true;
				Call(mb, "Start");
			}

			// fixed steps that fall in this frame
			float fdt = Time.fixedDeltaTime;
			if (fdt > 0f)
			{
				// The catch-up is capped at 100 fixed steps, after which the missed time is
				// dropped; Unity caps it instead through Time.maximumDeltaTime.
				int steps = 0;
				while (s_FixedTime + fdt <= Time.s_Time && steps < 100)
				{
					s_FixedTime += fdt;
					steps++;
					Time.s_DeltaTime = fdt;
					Time.s_InFixedStep = true;
					foreach (MonoBehaviour mb in s_Behaviours.ToArray())
						if (mb.m_Started && Runs(mb) && HasMethod(mb, "FixedUpdate")) Call(mb, "FixedUpdate");
					Time.s_InFixedStep = false;
					Time.s_DeltaTime = dt;
				}
				if (steps >= 100) s_FixedTime = Time.s_Time;
			}

			list = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in list)
				if (mb.m_Started && Runs(mb) && HasMethod(mb, "Update")) Call(mb, "Update");
			foreach (MonoBehaviour mb in list)
				if (mb.m_Started && Runs(mb) && HasMethod(mb, "LateUpdate")) Call(mb, "LateUpdate");

			RunInvokes();
			// Coroutines waiting on null or WaitForSeconds resume here, after LateUpdate and the
			// Invokes; Unity resumes them after Update and before LateUpdate.
			RunCoroutines(false);
			// OnGUI runs once a frame (nothing is drawn; some scripts drive their work from it)
			GUI.s_Pressed = s_GUIPress;
			s_GUIPress = null;
			// Unity calls OnGUI once per GUI event, several times a frame; here each behaviour
			// gets a single call, and the pressed button is seen only in this pass.
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && Runs(mb) && HasMethod(mb, "OnGUI")) Call(mb, "OnGUI");
			GUI.s_Pressed = null;
			RunCoroutines(true);
			RunDestroys();

			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				LoadLevelNow(level);
				if (LevelLoaded != null) LevelLoaded(level);
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_PendingLevel = null;
			s_PendingLevelOps.Clear();
			OpenedURLs.Clear();
			TouchScreenKeyboard.s_Last = null;
			s_GUIPress = null;
			s_QuitRequested = false;
			s_FixedTime = 0f;
			s_Reported.Clear();
			Exceptions.Clear();
			Time.Reset();
			Input.Reset();
			Random.Reset();
			Resources.Reset();
			Application.Reset();
			Camera.s_Main = null;
		}

		// ---------------- scene bookkeeping ----------------

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		static bool Runs(Behaviour b)
		{
			return !b.m_Destroyed && b.m_Enabled && b.m_Awoken && (object)b.m_GameObject != null && b.m_GameObject.activeInHierarchy;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t == null) t = a.GetType("UnityEngine." + name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		internal static bool CanAdd(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Transform) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type))
				throw new ArgumentException("AddComponent: " + type + " is not a component");
			if (type == typeof(Transform)) return go.m_Transform;
			if (type.IsAbstract) throw new ArgumentException("AddComponent: " + type + " is abstract");
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new Type[] { rc.m_Type0, rc.m_Type1 })
					if (need != null && CanAdd(need) && go.GetComponents(need).Length == 0) AddComponent(go, need);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (go.m_Asset) return c;   // a loaded prefab's components wake only in its copies
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) s_Behaviours.Add(mb);
			if (go.activeInHierarchy) Awaken(c);
			return c;
		}

		static void Awaken(Component c)
		{
			if (c.m_Awoken || c.m_Destroyed) return;
			c.m_Awoken = true;
			Call(c, "Awake");
			Behaviour b = c as Behaviour;
			if ((object)b != null && b.m_Enabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform t in go.m_Transform.m_Children) Collect(t.m_GameObject, into);
		}

		internal static void ChangeActive(GameObject go, Action change)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			bool[] was = new bool[all.Count];
			for (int i = 0; i < all.Count; i++) was[i] = all[i].activeInHierarchy;
			change();
			for (int i = 0; i < all.Count; i++)
			{
				GameObject g = all[i];
				if (g.m_Destroyed) continue;
				bool now = g.activeInHierarchy;
				if (now == was[i]) continue;
				foreach (Component c in g.m_Components.ToArray())
				{
					if (c.m_Destroyed) continue;
					if (now)
					{
						if (!c.m_Awoken) Awaken(c);
						else if (c is Behaviour && ((Behaviour)c).m_Enabled) Call(c, "OnEnable");
					}
					else
					{
						if (c.m_Awoken && c is Behaviour && ((Behaviour)c).m_Enabled) Call(c, "OnDisable");
						if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c, null, null, null);
					}
				}
			}
		}

		internal static GameObject MakePlaceholder(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.m_Placeholder = true;
			if ((object)parent != null) go.m_Transform.SetParent(parent, false);
			return go;
		}

		/// <summary>
		/// Unlike Unity's GameObject.Find, which returns only active objects and null when nothing
		/// matches, this returns an inactive match when no active one exists, and otherwise builds
		/// placeholder objects along the path.
		/// </summary>
		internal static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			List<string> parts = new List<string>();
			foreach (string p in name.Split('/')) if (p.Length > 0) parts.Add(p);
			if (parts.Count == 0) return null;
			GameObject inactive = null;
			foreach (GameObject go in s_Objects)
			{
				if (go.m_Destroyed || !Matches(go.m_Transform, parts, rooted)) continue;
				if (go.activeInHierarchy) return go;
				if ((object)inactive == null) inactive = go;
			}
			if ((object)inactive != null) return inactive;
			// a copy made by Instantiate is never held by a level: not there is not there
			if (parts[parts.Count - 1].EndsWith("(Clone)")) return null;
			// not there: the level would have held it, so make a blank one (and its parents)
			Transform t = null;
			foreach (GameObject go in s_Objects)
				if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && go.m_Name == parts[0]) { t = go.m_Transform; break; }
			if ((object)t == null) t = MakePlaceholder(parts[0], null).m_Transform;
			for (int i = 1; i < parts.Count; i++)
			{
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.m_GameObject.m_Name == parts[i]) { next = c; break; }
				if ((object)next == null) next = MakePlaceholder(parts[i], t).m_Transform;
				t = next;
			}
			return t.m_GameObject;
		}

		static bool Matches(Transform t, List<string> parts, bool rooted)
		{
			for (int i = parts.Count - 1; i >= 0; i--)
			{
				if ((object)t == null || t.m_GameObject.m_Name != parts[i]) return false;
				t = t.m_Parent;
			}
			return !rooted || (object)t == null;
		}

		internal static List<Object> FindObjectsOfType(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) r.Add(c);
			}
			return r;
		}

		// ---------------- destroying ----------------

		internal static void ScheduleDestroy(Object obj, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, t <= 0f ? float.NegativeInfinity : Time.s_Time + t));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in s_Destroys.ToArray())
			{
				if (d.Value > Time.s_Time) continue;
				s_Destroys.Remove(d);
				if (!d.Key.m_Destroyed) DestroyNow(d.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if ((object)go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if ((object)c != null)
			{
				// Destroying a Transform is silently ignored here; Unity logs an error instead.
				if (c is Transform) return;
				GameObject owner = c.m_GameObject;
				if ((object)owner != null && c.m_Awoken && owner.activeInHierarchy && c is Behaviour && ((Behaviour)c).m_Enabled) Call(c, "OnDisable");
				if (c.m_Awoken) Call(c, "OnDestroy");
				Forget(c);
				if ((object)owner != null) owner.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all)
				if (g.activeInHierarchy)
					foreach (Component c in g.m_Components.ToArray())
						if (!c.m_Destroyed && c.m_Awoken && c is Behaviour && ((Behaviour)c).m_Enabled) Call(c, "OnDisable");
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray())
					if (!c.m_Destroyed && c.m_Awoken) Call(c, "OnDestroy");
			foreach (GameObject g in all)
			{
				foreach (Component c in g.m_Components) Forget(c);
				g.m_Destroyed = true;
				s_Objects.Remove(g);
			}
			Transform p = go.m_Transform.m_Parent;
			if ((object)p != null) p.m_Children.Remove(go.m_Transform);
		}

		static void Forget(Component c)
		{
			c.m_Destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null) return;
			s_Behaviours.Remove(mb);
			StopCoroutines(mb, null, null, null);
			s_Invokes.RemoveAll(delegate(InvokeEntry e) { return (object)e.m_Owner == (object)mb; });
		}

		// ---------------- copying ----------------

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if ((object)srcGo == null && (object)srcComp != null) srcGo = srcComp.m_GameObject;
			if ((object)srcGo == null)
			{
				Object o = original.ShallowCopy();
				o.m_InstanceID = NewID();
				o.m_Destroyed = false;
				o.m_Name = original.m_Name + "(Clone)";
				return o;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefEq());
			List<Component> copies = new List<Component>();
			GameObject copy = CloneGameObject(srcGo, null, map, copies);
			copy.m_Name = srcGo.m_Name + "(Clone)";
			foreach (Component c in copies) Remap(c, map);
			if (position.HasValue) copy.m_Transform.position = position.Value;
			if (rotation.HasValue) copy.m_Transform.rotation = rotation.Value;
			List<GameObject> all = new List<GameObject>();
			Collect(copy, all);
			foreach (GameObject g in all)
				if (g.activeInHierarchy)
					foreach (Component c in g.m_Components.ToArray()) Awaken(c);
			return (object)srcComp != null ? map[srcComp] : copy;
		}

		static int NewID() { Object o = new Object(); return o.m_InstanceID; }

		class RefEq : IEqualityComparer<Object>
		{
			public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
		}

		static GameObject CloneGameObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
		{
			GameObject dst = new GameObject(src.m_Name);
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.m_Placeholder = src.m_Placeholder;
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			Transform t = dst.m_Transform, s = src.m_Transform;
			t.m_LocalPosition = s.m_LocalPosition;
			t.m_LocalRotation = s.m_LocalRotation;
			t.m_LocalScale = s.m_LocalScale;
			if ((object)parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				// The shallow copy carries every field, including private unserialized ones, and
				// Remap then redirects all of them; Unity's Instantiate copies only serialized
				// fields and leaves the rest as the new instance's constructor set them.
				Component cc = (Component)c.ShallowCopy();
				cc.m_InstanceID = NewID();
				cc.m_GameObject = dst;
				cc.m_Awoken = false;
				cc.m_Destroyed = false;
				MonoBehaviour mb = cc as MonoBehaviour;
				if ((object)mb != null) { mb.m_Started = false; s_Behaviours.Add(mb); }
				cc.OnCloned();
				dst.m_Components.Add(cc);
				map[c] = cc;
				copies.Add(cc);
			}
			foreach (Transform child in s.m_Children.ToArray())
				CloneGameObject(child.m_GameObject, t, map, copies);
			return dst;
		}

		// points the copy's references into the original's hierarchy at the matching copies (as Unity does)
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(c);
					if (v == null) continue;
					Object o = v as Object;
					Object n;
					if ((object)o != null)
					{
						if (map.TryGetValue(o, out n)) f.SetValue(c, n);
						continue;
					}
					Array arr = v as Array;
					if (arr != null && arr.Rank == 1)
					{
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							Object e = copy.GetValue(i) as Object;
							if ((object)e != null && map.TryGetValue(e, out n)) copy.SetValue(n, i);
						}
						f.SetValue(c, copy);
						continue;
					}
					Type vt = v.GetType();
					if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
					{
						IList copy = (IList)Activator.CreateInstance(vt, v);
						for (int i = 0; i < copy.Count; i++)
						{
							Object e = copy[i] as Object;
							if ((object)e != null && map.TryGetValue(e, out n)) copy[i] = n;
						}
						f.SetValue(c, copy);
					}
				}
			}
		}

		// ---------------- calling scripts ----------------

		// (a value tuple hashes all its parts; a KeyValuePair key would hash by the type alone)
		static Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			(Type, string, int) key = (type, name, args);
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				// (a message method may be static, as Unity calls those too)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
			s_Methods[key] = m;
			return m;
		}

		static bool HasMethod(Component c, string name) { return FindMethod(c.GetType(), name, 0) != null; }

		internal static void Report(Exception e, string where)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			if (Exceptions.Count < 1000) Exceptions.Add(e);
			string key = where + "|" + e.GetType().Name + "|" + e.Message;
			if (s_Reported.Add(key))
				Console.Error.WriteLine("Exception in " + where + ": " + e);
		}

		static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(c, args);
			}
			catch (Exception e)
			{
				Report(e, c.GetType().Name + "." + m.Name);
				return null;
			}
		}

		// calls a message method with no arguments; a method that returns IEnumerator is run as a coroutine
		internal static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			if (m == null) return;
			object r = Invoke(c, m, null);
			IEnumerator e = r as IEnumerator;
			if (e != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, e, name);
		}

		internal static void Send(GameObject go, string name, object value)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = FindMethod(c.GetType(), name, 1);
				object r;
				if (m != null) r = Invoke(c, m, new object[] { value });
				else
				{
					m = FindMethod(c.GetType(), name, 0);
					if (m == null) continue;
					r = Invoke(c, m, null);
				}
				IEnumerator e = r as IEnumerator;
				if (e != null) StartCoroutine((MonoBehaviour)c, e, name);
			}
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = value == null ? FindMethod(mb.GetType(), name, 0) : null;
			object[] args = null;
			if (m == null) { m = FindMethod(mb.GetType(), name, 1); args = new object[] { value }; }
			if (m == null) return null;
			return Invoke(mb, m, args) as IEnumerator;
		}

		// ---------------- Invoke ----------------

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { m_Owner = mb, m_Method = method, m_Time = Time.s_Time + time, m_Repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			s_Invokes.RemoveAll(delegate(InvokeEntry e) { return (object)e.m_Owner == (object)mb && (method == null || e.m_Method == method); });
		}

		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
				if ((object)e.m_Owner == (object)mb && (method == null || e.m_Method == method)) return true;
			return false;
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.m_Time > Time.s_Time || !s_Invokes.Contains(e)) continue;
				if (e.m_Owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (e.m_Repeat >= 0f) e.m_Time += Math.Max(e.m_Repeat, 1e-4f);
				else s_Invokes.Remove(e);
				MethodInfo m = FindMethod(e.m_Owner.GetType(), e.m_Method, 0);
				if (m == null) { Report(new MissingMethodException(e.m_Owner.GetType().Name, e.m_Method), "Invoke"); continue; }
				Invoke(e.m_Owner, m, null);
			}
		}

		// ---------------- coroutines ----------------

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if ((object)mb.m_GameObject != null && !mb.m_GameObject.activeInHierarchy)
			{
				Report(new InvalidOperationException("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"), mb.GetType().Name + ".StartCoroutine");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = mb;
			co.m_Name = name;
			co.m_Root = routine;
			co.m_Stack.Add(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name, IEnumerator routine, Coroutine which)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if ((object)co.m_Owner != (object)mb) continue;
				if (name != null && co.m_Name != name) continue;
				if (routine != null && co.m_Root != routine) continue;
				if (which != null && co != which) continue;
				co.m_Done = true;
				s_Coroutines.Remove(co);
			}
		}

		static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0) { Finish(co); return; }
				IEnumerator top = co.m_Stack[co.m_Stack.Count - 1];
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Report(e, co.m_Owner.GetType().Name + " coroutine " + (co.m_Name ?? co.m_Root.GetType().Name));
					Finish(co);
					return;
				}
				if (co.m_Done) return;
				if (!moved) { co.m_Stack.RemoveAt(co.m_Stack.Count - 1); continue; }
				object cur = top.Current;
				IEnumerator nested = cur as IEnumerator;
				if (nested != null) { co.m_Stack.Add(nested); continue; }
				co.m_Wait = cur;
				co.m_WaitFrame = Time.s_FrameCount;
				WaitForSeconds w = cur as WaitForSeconds;
				if (w != null) co.m_WaitUntil = Time.s_Time + w.m_Seconds;
				return;
			}
		}

		static void Finish(Coroutine co)
		{
			co.m_Done = true;
			s_Coroutines.Remove(co);
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.m_Wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (Time.s_FrameCount <= co.m_WaitFrame) return false;
			if (w is WaitForSeconds) return Time.s_Time >= co.m_WaitUntil;
			Coroutine other = w as Coroutine;
			if (other != null) return other.m_Done;
			AsyncOperation op = w as AsyncOperation;
			if (op != null) return op.isDone;
			WWW www = w as WWW;
			if (www != null) return www.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || !Ready(co, endOfFrame)) continue;
				MonoBehaviour mb = co.m_Owner;
				if (mb.m_Destroyed || ((object)mb.m_GameObject != null && !mb.m_GameObject.activeInHierarchy)) { Finish(co); continue; }
				Step(co);
			}
		}
	}
}
