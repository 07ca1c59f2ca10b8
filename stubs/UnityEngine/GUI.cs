// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; each call records
// what it would draw (Host.Drawn), and buttons answer the touch that the host feeds in.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static readonly Stack<Rect> groups = new Stack<Rect>();

		internal static Vector2 Offset ()
		{
			Vector2 o = new Vector2(0, 0);
			foreach (Rect g in groups)
			{
				o.x += g.x;
				o.y += g.y;
			}
			return o;
		}

		static bool Touched (Rect r)
		{
			Vector2 o = Offset();
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height).Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		static string Look (string text, GUIStyle style)
		{
			return text + (style != null && style.normal.background != null ? "[" + style.normal.background.name + "]" : "");
		}

		/// <summary>True on the frame a touch is released inside the rect.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Host.Draw("Button", position, Look(text, style));
			return Input.lastMouse && !Input.mouse && Touched(position);
		}

		/// <summary>True on every frame a touch is held inside the rect.</summary>
		public static bool RepeatButton (Rect position, string text, GUIStyle style)
		{
			Host.Draw("RepeatButton", position, Look(text, style));
			return Input.mouse && Touched(position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			// The style argument is dropped and only the text is recorded, whereas Unity draws the
			// label with that style.
			Host.Draw("Label", position, text);
		}

		public static void Label (Rect position, string text)
		{
			Label(position, text, null);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			if (image != null)
				Host.Draw("Texture", position, image.name);
		}

		public static void BeginGroup (Rect position)
		{
			groups.Push(position);
		}

		public static void EndGroup ()
		{
			groups.Pop();
		}

		internal static void Clear ()
		{
			groups.Clear();
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[System.Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
	}

	public enum FontStyle
	{
		/// <summary>
		/// Only Normal is defined here; Unity's FontStyle also has Bold, Italic and BoldAndItalic.
		/// </summary>
		Normal
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
	}
}
