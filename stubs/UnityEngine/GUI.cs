// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent, Event).
// Nothing is drawn: each call records its text as a line of the screen (Host.Look), a button returns true
// in the frame after the host clicked its caption, and a text field takes the text the host typed.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum EventType { MouseDown, MouseUp, MouseDrag, KeyDown, KeyUp, Repaint, Layout }

	public class GUIStyleState { public Texture2D background; }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public bool stretchWidth, stretchHeight, wordWrap;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
		public string name = "";
		public GUIStyle() { }
		/// <summary>
		/// This copies only alignment, font size, wrapping and name, where Unity copies the whole
		/// style.
		/// </summary>
		public GUIStyle(GUIStyle other) { if (other != null) { alignment = other.alignment; fontSize = other.fontSize; wordWrap = other.wordWrap; name = other.name; } }
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
	}

	public sealed class GUILayoutOption { }

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition;
		/// <summary>
		/// This does nothing, where Unity sets the event's type to Used.
		/// </summary>
		public void Use() { }
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static int depth;
		public static bool enabled = true;
		static int fields;
		internal static readonly List<string> typed = new List<string>();
		internal static int focus;

		internal static bool Press(string caption) { return Host.Clicked(caption) && enabled; }
		internal static void Show(string text) { if (!string.IsNullOrEmpty(text)) Host.screen.Add(text); }
		internal static void NewFrame() { fields = 0; }
		internal static string Field(string value, int maxLength, bool secret)
		{
			int index = fields++;
			if (typed.Count > 0 && index == focus && enabled)
			{
				value = typed[0];
				typed.RemoveAt(0);
				focus++;
				if (maxLength > 0 && value.Length > maxLength) value = value.Substring(0, maxLength);
			}
			Host.screen.Add("[" + (secret ? new string('*', (value ?? "").Length) : value) + "]");
			return value;
		}

		public static void Label(Rect position, string text, GUIStyle style = null) { Show(text); }
		public static void Label(Rect position, Texture image, GUIStyle style = null) { }
		public static void Box(Rect position, string text, GUIStyle style = null) { Show(text); }
		public static bool Button(Rect position, string text, GUIStyle style = null) { return Press(text); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style = null) { return Press(content.text); }
		public static bool Button(Rect position, Texture image, GUIStyle style = null) { return Press(image == null ? null : image.name); }
		public static void DrawTexture(Rect position, Texture image) { }
		public static string TextField(Rect position, string text, int maxLength = -1) { return Field(text, maxLength, false); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return Field(password, maxLength, true); }
		public static bool Toggle(Rect position, bool value, string text) { return Host.Clicked("[" + (value ? "x" : " ") + "] " + text) ? !value : value; }
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// The rect always starts at 0,0, where Unity reserves it in the current layout.
		/// </summary>
		public static Rect GetRect(float width, float height) { return new Rect(0, 0, width, height); }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxWidth(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxHeight(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Show(text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show(text); }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Show(text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Press(text); }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.Field(text, maxLength, false); }
		public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.Field(text, -1, false); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggle(new Rect(), value, text); }
	}
}
