// Stand-in for the game engine (UnityEngine): the immediate-mode GUI. Controls only draw into a
// record with their screen rects; a button is true while a mouse-up inside it is handled.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter, LowerCenter }

	public enum ScaleMode { StretchToFill, ScaleToFit }

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin {
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		/// <summary>
		/// The same shared style object each time.
		/// </summary>
		public GUIStyle GetStyle(string styleName) {
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style))
				styles[styleName] = style = new GUIStyle();
			return style;
		}
	}

	/// <summary>
	/// One control of the last drawing pass, with its rect on the screen (origin top left).
	/// </summary>
	public class DrawnControl {
		public string kind;
		public Rect rect;
		public string content;
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		internal enum Pass { MouseDown, MouseUp, Repaint }
		internal static Pass pass;
		static bool used;
		static Vector2 offset;
		internal static List<DrawnControl> drawn = new List<DrawnControl>();

		public static Matrix4x4 matrix { get; set; }
		public static GUISkin skin { get; internal set; }
		public static Color contentColor { get; set; }

		internal static void Begin(Pass p) {
			pass = p;
			used = false;
			offset = new Vector2(0, 0);
			matrix = Matrix4x4.identity;
		}

		static Rect Draw(string kind, Rect r, string content) {
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + offset.x, r.y + offset.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + offset.x + r.width, r.y + offset.y + r.height, 0));
			Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			if (pass == Pass.Repaint)
				drawn.Add(new DrawnControl { kind = kind, rect = screen, content = content });
			return screen;
		}

		static string Name(Texture t) { return t == null ? "-" : t.name; }

		static bool Clicked(Rect screen) {
			Vector3 m = Input.mousePosition;
			if (pass != Pass.MouseUp || used || !screen.Contains(new Vector2(m.x, Screen.height - m.y)))
				return false;
			used = true;
			return true;
		}

		public static bool Button(Rect position, Texture image) { return Clicked(Draw("Button", position, Name(image))); }
		public static bool Button(Rect position, string text) { return Clicked(Draw("Button", position, text)); }

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }

		public static string TextField(Rect position, string text, GUIStyle style) {
			Draw("TextField", position, text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, Name(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Draw("Texture", position, Name(image)); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Draw("Window", clientRect, text);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}

		static Stack<Vector2> groups = new Stack<Vector2>();

		public static void BeginGroup(Rect position) {
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() { offset = groups.Pop(); }
	}
}
