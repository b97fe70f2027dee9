// Stand-in for Unity's immediate-mode GUI (UnityEngine), written for this project: layout draws
// nothing; labels, textures, text fields and sliders record what they show for the host to print,
// and return what the host has typed or slid into them (named by their order in the OnGUI pass).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset margin = new RectOffset();
		public float fixedWidth;
		public float fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static readonly List<string> shown = new List<string>();
		internal static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		internal static readonly Dictionary<int, float> slid = new Dictionary<int, float>();
		internal static int textFields, sliders;
		internal static List<string> row;

		// What a horizontal group shows is recorded as one line.
		internal static void Show(string what)
		{
			if (row != null) row.Add(what.StartsWith("label: ") ? what.Substring(7) : what);
			else shown.Add(what);
		}

		internal static void BeginPass()
		{
			shown.Clear();
			row = null;
			textFields = sliders = 0;
			matrix = Matrix4x4.identity;
		}

		public static void Label(Rect position, string text) { Show("label: " + text); }
		public static void DrawTexture(Rect position, Texture image) { Show("texture: " + image.name); }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// The rotation is ignored in this stub, so GUI.matrix stays as it was, unlike Unity, which
		/// multiplies a rotation about the pivot into GUI.matrix.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class GUILayout
	{
		static readonly GUILayoutOption option = new GUILayoutOption();
		/// <summary>
		/// Width and Height both return one shared option that ignores the size in this stub,
		/// unlike Unity, where each option carries its own fixed width or height.
		/// </summary>
		public static GUILayoutOption Width(float width) { return option; }
		public static GUILayoutOption Height(float height) { return option; }

		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { GUI.row = new List<string>(); }
		public static void EndHorizontal()
		{
			List<string> r = GUI.row;
			GUI.row = null;
			if (r != null && r.Count > 0) GUI.shown.Add("row: " + string.Join(" | ", r));
		}
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }

		public static void Label(string text, params GUILayoutOption[] options) { GUI.Show("label: " + text); }

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			int n = GUI.textFields++;
			if (GUI.typed.TryGetValue(n, out string t)) { GUI.typed.Remove(n); text = t; }
			if (text != null && text.Length > maxLength) text = text.Substring(0, maxLength);
			GUI.Show("field " + n + ": " + text);
			return text;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			int n = GUI.sliders++;
			if (GUI.slid.TryGetValue(n, out float v)) { GUI.slid.Remove(n); value = v; }
			value = Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue));
			GUI.Show("slider " + n + ": " + value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}
	}
}
