// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI. Each call is kept as a Draw with its rect on
// the screen (placed by GUI.matrix); a Button returns true, once, for the click that the host queued inside it.
using System;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get; } = new GUIStyle { name = "none" };
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	// What one GUI call drew: rect in screen pixels from the top left, angle of GUI.matrix in degrees
	public class Draw
	{
		public string kind, text, style, texture;
		public Rect rect;
		public float angle;
		public override string ToString()
		{
			return string.Format("{0} {1}{2}{3}{4}{5}", kind, rect, text == null ? "" : " text=\"" + text + "\"", style == null ? "" : " style=" + style,
				texture == null ? "" : " texture=" + texture, angle == 0 ? "" : string.Format(" angle={0:F0}", angle));
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		/// <summary>
		/// depth is only stored here; Unity gives the lowest depth the click first, while here the
		/// first Button called whose rect holds it wins.
		/// </summary>
		public static int depth;
		public static GUISkin skin;

		public static bool Button(Rect position, string text, GUIStyle style) { return Add("Button", position, text, null, style); }
		public static bool Button(Rect position, Texture image) { return Add("Button", position, null, image, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Add("Button", position, null, image, style); }
		public static void Box(Rect position, string text, GUIStyle style) { Add("Box", position, text, null, style); }
		public static void Label(Rect position, string text) { Add("Label", position, text, null, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, null, style); }
		public static void Label(Rect position, Texture image) { Add("Label", position, null, image, null); }
		public static void DrawTexture(Rect position, Texture image) { Add("DrawTexture", position, null, image, null); }

		static bool Add(string kind, Rect r, string text, Texture image, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y, 0)), d = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y + r.height, 0));
			// A rotated rect is kept as its axis-aligned bounds, so a rotated Button here takes
			// clicks anywhere in those bounds, where Unity tests the rotated rect itself.
			float x = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x)), y = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y));
			Rect screen = new Rect(x, y, Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x)) - x, Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y)) - y);
			if (image == null && style != null) image = style.normal.background;
			Engine.draws.Add(new Draw { kind = kind, rect = screen, text = text, style = style == null ? null : style.name,
				texture = image == null ? null : image.name, angle = (float)Math.Atan2(matrix.m10, matrix.m00) / Mathf.Deg2Rad });
			if (kind != "Button" || Engine.click == null || !screen.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
