// Stand-in for the Unity engine (not rebuilt here): immediate-mode GUI that draws nothing and records each call as a line.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color;
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text) { Record("Label", "\"" + text + "\"", position); }
		/// <summary>
		/// The style is ignored here; Unity draws with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", image.name, position); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			Record("DrawTexture", image.name + " from " + texCoords.y.ToString("F2", System.Globalization.CultureInfo.InvariantCulture), position);
		}
		public static bool Button(Rect position, string text) => Pressed("\"" + text + "\"", position);
		public static bool Button(Rect position, string text, GUIStyle style) => Pressed("\"" + text + "\"", position);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Pressed(image.name, position);

		// Top is the value at the slider's top edge, bottom at its bottom edge.
		public static float VerticalSlider(Rect position, float value, float top, float bottom)
		{
			if (Engine.Click is Vector2 click && Take(position))
				value = top + (bottom - top) * (click.y - position.y) / position.height;
			Record("VerticalSlider", value.ToString("F2", System.Globalization.CultureInfo.InvariantCulture), position);
			return value;
		}

		static bool Pressed(string what, Rect position)
		{
			Record("Button", what, position);
			return Take(position);
		}

		static bool Take(Rect position)
		{
			if (!(Engine.Click is Vector2 click) || !position.Contains(click))
				return false;
			Engine.Click = null;
			return true;
		}

		static void Record(string kind, string what, Rect position)
		{
			Engine.Lines.Add(kind + " " + what + " " + position + (matrix.angle != 0 ? " rotated " + System.MathF.Round(matrix.angle) : ""));
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The pivot point is ignored and only the angle adds up; Unity rotates about that point.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.angle += angle; }
	}
}
