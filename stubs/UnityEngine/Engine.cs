// Stands in for the Unity engine: Time, Input, Screen, Application, SystemInfo, Handheld, Physics, Debug and the other
// engine services the scripts call. Time and Input are advanced and fed by EngineHost (the start program's frames and commands).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time, s_DeltaTime, s_RealTime, s_LevelLoadTime, s_TimeScale = 1f, s_FixedDeltaTime = 0.02f;
		internal static int s_FrameCount;
		internal static bool s_InFixedStep;

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_RealTime = s_LevelLoadTime = 0f;
			s_TimeScale = 1f;
			s_FixedDeltaTime = 0.02f;
			s_FrameCount = 0;
			s_InFixedStep = false;
		}

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		/// <summary>
		/// The same as deltaTime in this stub, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return s_DeltaTime; } }
		public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = value; } }
		public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
		public static float realtimeSinceStartup { get { return s_RealTime; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static int renderedFrameCount { get { return s_FrameCount; } }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		internal int m_FingerId;
		internal Vector2 m_Position;
		internal TouchPhase m_Phase;
		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public TouchPhase phase { get { return m_Phase; } }
	}

	public static class Input
	{
		static HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
		static List<Touch> s_Touches = new List<Touch>();
		static Vector3 s_MousePosition;
		static List<KeyValuePair<int, Action>> s_Scheduled = new List<KeyValuePair<int, Action>>();

		internal static void Reset()
		{
			s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); s_Touches.Clear(); s_Scheduled.Clear();
			s_MousePosition = Vector3.zero;
		}

		static KeyCode Mouse(int button) { return KeyCode.Mouse0 + button; }

		internal static void PressKey(KeyCode key, int frame)
		{
			s_Scheduled.Add(new KeyValuePair<int, Action>(frame + 1, delegate { s_Down.Add(key); s_Held.Add(key); }));
			s_Scheduled.Add(new KeyValuePair<int, Action>(frame + 2, delegate { s_Held.Remove(key); s_Up.Add(key); }));
		}

		// Finger n (from 1; its fingerId is n - 1) put down at pos on the next frame, or moved there if it is down;
		// it stays down until Release. Finger 1 is also the mouse: its left button and its position.
		internal static void Press(int finger, Vector2 pos, int frame)
		{
			s_Scheduled.Add(new KeyValuePair<int, Action>(frame + 1, delegate
			{
				if (finger == 1) s_MousePosition = new Vector3(pos.x, pos.y, 0f);
				int i = s_Touches.FindIndex(delegate(Touch t) { return t.m_FingerId == finger - 1 && t.m_Phase != TouchPhase.Ended; });
				if (i >= 0) { Touch t = s_Touches[i]; t.m_Position = pos; t.m_Phase = TouchPhase.Moved; s_Touches[i] = t; return; }
				if (finger == 1) { s_Down.Add(KeyCode.Mouse0); s_Held.Add(KeyCode.Mouse0); }
				Touch n = new Touch();
				n.m_FingerId = finger - 1; n.m_Position = pos; n.m_Phase = TouchPhase.Began;
				s_Touches.Add(n);
			}));
		}

		// Finger n put down by Press is lifted on the next frame, where it was.
		internal static void Release(int finger, int frame)
		{
			s_Scheduled.Add(new KeyValuePair<int, Action>(frame + 1, delegate
			{
				if (finger == 1 && s_Held.Remove(KeyCode.Mouse0)) s_Up.Add(KeyCode.Mouse0);
				for (int i = 0; i < s_Touches.Count; i++)
					if (s_Touches[i].m_FingerId == finger - 1) { Touch t = s_Touches[i]; t.m_Phase = TouchPhase.Ended; s_Touches[i] = t; }
			}));
		}

		internal static void BeginFrame(int frame)
		{
			s_Down.Clear();
			s_Up.Clear();
			s_Touches.RemoveAll(delegate(Touch t) { return t.m_Phase == TouchPhase.Ended || t.m_Phase == TouchPhase.Canceled; });
			for (int i = 0; i < s_Touches.Count; i++) { Touch t = s_Touches[i]; t.m_Phase = TouchPhase.Stationary; s_Touches[i] = t; }
			foreach (KeyValuePair<int, Action> e in s_Scheduled.ToArray())
				if (e.Key <= frame) { s_Scheduled.Remove(e); e.Value(); }
		}

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetMouseButton(int button) { return s_Held.Contains(Mouse(button)); }
		public static bool GetMouseButtonDown(int button) { return s_Down.Contains(Mouse(button)); }
		public static bool GetMouseButtonUp(int button) { return s_Up.Contains(Mouse(button)); }
		public static bool anyKeyDown { get { return s_Down.Count > 0; } }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static int touchCount { get { return s_Touches.Count; } }
		public static Touch[] touches { get { return s_Touches.ToArray(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		/// <summary>
		/// Always zero, unlike Unity, which reads the device's accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return Vector3.zero; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 in this stub, unlike Unity, which reports the actual screen or
		/// window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		internal static string s_LoadedLevelName = "";

		internal static void Reset() { s_LoadedLevelName = ""; targetFrameRate = -1; }

		/// <summary>
		/// These are fixed: this stub always reports the Windows editor, whatever machine it runs
		/// on.
		/// </summary>
		public static bool isEditor { get { return true; } }
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
		public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
		public static string dataPath { get { return Path.GetDirectoryName(Path.GetFullPath(EngineHost.ResourcesPath)); } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static int targetFrameRate = -1;

		public static void LoadLevel(string name) { EngineHost.s_PendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			EngineHost.s_PendingLevel = name;
			AsyncOperation op = new AsyncOperation();
			op.m_Level = name;
			EngineHost.s_PendingLevelOps.Add(op);
			return op;
		}
		/// <summary>
		/// The URL is only recorded in EngineHost.OpenedURLs; unlike Unity, nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); }
		public static void Quit() { EngineHost.s_QuitRequested = true; }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed values except operatingSystem, which comes from .NET; Unity reports the real
		/// device and hardware.
		/// </summary>
		public static string deviceModel { get { return "Desktop"; } }
		public static string deviceName { get { return "Desktop"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string processorType { get { return "CPU"; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
		public static int supportedRenderTargetCount { get { return 1; } }
	}

	public static class Handheld
	{
		/// <summary>
		/// Does nothing, unlike Unity, which vibrates a handheld device.
		/// </summary>
		public static void Vibrate() { }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers); }

		// The nearest hit within distance on the enabled box colliders of the active objects whose layer is
		// in the mask (a box: its center and size in its object's space); as in Unity, a ray that starts
		// inside a box does not hit it. Other colliders have no shape here (a mesh collider's mesh is blank).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (GameObject go in EngineHost.AllGameObjects())
			{
				if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				Quaternion inverse = Quaternion.Inverse(t.rotation);
				Vector3 scale = t.lossyScale;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					// the ray in the box's space, where the box spans center +- size / 2
					Vector3 o = Vector3.Scale(inverse * (origin - t.position), Inverse(scale)) - box.center;
					Vector3 d = Vector3.Scale(inverse * dir, Inverse(scale));
					float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
					int axis = -1;
					for (int i = 0; i < 3 && enter <= exit; i++)
					{
						float half = Math.Abs(box.size[i]) * 0.5f;
						if (Math.Abs(d[i]) < 1e-9f)
						{
							if (Math.Abs(o[i]) > half) exit = float.NegativeInfinity;
							continue;
						}
						float a = (-half - o[i]) / d[i], b = (half - o[i]) / d[i];
						if (a > b) { float x = a; a = b; b = x; }
						if (a > enter) { enter = a; axis = i; }
						if (b < exit) exit = b;
					}
					if (axis < 0 || enter > exit || enter <= 0f || enter > distance || (found && enter >= hitInfo.distance)) continue;
					Vector3 normal = Vector3.zero;
					normal[axis] = d[axis] > 0f ? -1f : 1f;
					hitInfo.distance = enter;
					hitInfo.point = origin + dir * enter;
					hitInfo.normal = (t.rotation * Vector3.Scale(normal, Inverse(scale))).normalized;
					hitInfo.collider = box;
					found = true;
				}
			}
			return found;
		}

		static Vector3 Inverse(Vector3 s) { return new Vector3(1f / s.x, 1f / s.y, 1f / s.z); }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public static class Debug
	{
		/// <summary>
		/// These do nothing, unlike Unity, which writes to the console log and draws in the scene
		/// view.
		/// </summary>
		public static void Log(object message) { }
		public static void Log(object message, Object context) { }
		public static void LogWarning(object message) { }
		public static void LogWarning(object message, Object context) { }
		public static void LogError(object message) { }
		public static void LogError(object message, Object context) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	// the on-screen keyboard: opens, keeps the text the scripts (or a test) put in it, and is done when told
	public class TouchScreenKeyboard
	{
		public string text;
		public bool active;
		public bool done;

		public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default, true, false, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text, keyboardType, true, false, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return Open(text, keyboardType, autocorrection, false, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) { return Open(text, keyboardType, autocorrection, multiline, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return Open(text, keyboardType, autocorrection, multiline, secure, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert) { return Open(text, keyboardType, autocorrection, multiline, secure, alert, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			TouchScreenKeyboard k = new TouchScreenKeyboard();
			k.text = text;
			k.active = true;
			s_Last = k;
			return k;
		}
		internal static TouchScreenKeyboard s_Last;   // the keyboard most recently opened (EngineHost.TypeOnKeyboard fills it)
	}

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>
		/// Nothing reaches Java in this stub: each call does nothing and each getter gives the
		/// type's default, unlike Unity on Android, which calls the named Java class.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public void Set<T>(string fieldName, T val) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
