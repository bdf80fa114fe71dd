// Stands in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle).
// Nothing is drawn; EngineHost calls OnGUI once a frame, where buttons report not pressed.
using System;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public string name = "";
		public static implicit operator GUIStyle(string str) { GUIStyle s = new GUIStyle(); s.name = str; return s; }
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
		public static string TextField(Rect position, string text, int maxLength) { return text; }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}
}
