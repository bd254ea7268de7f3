// Stand-in for the Unity 4 engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent,
// GUISkin): only the members that the game's scripts, the other stand-ins and the host call.
// Nothing is drawn: each label and button is recorded in screen pixels for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public string name = string.Empty;

		/// <summary>As in Unity, a style is named by a string.</summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUIContent
	{
		public Texture image;

		public GUIContent(Texture image) { this.image = image; }
	}

	public static class GUI
	{
		/// <summary>One label or button as the screen showed it.</summary>
		public struct Drawn
		{
			public bool button;
			/// <summary>Screen pixels from the top-left.</summary>
			public Rect rect;
			/// <summary>The text, or the texture's name.</summary>
			public string text;
			public string style;
		}

		/// <summary>Host side: what the OnGUI calls drew since the host last cleared it.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text) { Label(position, text, "label"); }
		public static void Label(Rect position, string text, GUIStyle style) { Record(false, position, text, style); }
		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			Record(false, position, content.image ? content.image.name : string.Empty, style);
		}

		public static bool Button(Rect position, string text) { return Button(position, text, "button"); }

		/// <summary>True on the frame mouse button 0 is released inside it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect screen = Record(true, position, text, style);
			return Input.GetMouseButtonUp(0)
				&& screen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		static Rect Record(bool button, Rect position, string text, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.xMax, position.yMax, 0));
			Drawn d = new Drawn();
			d.button = button;
			d.rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			d.text = text;
			d.style = style.name;
			drawn.Add(d);
			return d.rect;
		}
	}

	public static class GUILayout
	{
		const float lineHeight = 20;

		/// <summary>Host side: how many layout labels the current OnGUI call has placed.</summary>
		public static int placed;

		/// <summary>Each label goes on the line below the one before it in the same OnGUI call.</summary>
		public static void Label(string text)
		{
			GUI.Label(new Rect(0, placed * lineHeight, Screen.width, lineHeight), text);
			placed++;
		}
	}
}
