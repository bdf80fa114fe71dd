// Stands in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle).
// Nothing is drawn; EngineHost calls OnGUI once a frame, where a button reports pressed once in
// the pass after EngineHost.PressGUIButton named its label, and not pressed otherwise.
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
		internal static string s_Pressed;   // the label pressed in this OnGUI pass, until a button with it reports it

		public static bool Button(Rect position, string text)
		{
			if (text != s_Pressed) return false;
			s_Pressed = null;
			return true;
		}
		public static string TextField(Rect position, string text, int maxLength) { return text; }
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}
}
