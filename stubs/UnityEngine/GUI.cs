// Stand-in for the Unity engine (UnityEngine): GUITexture and GUIText, and the immediate-mode GUI (GUI, GUILayout,
// skins), which records what OnGUI draws as lines of text for the host (one line per horizontal group).
using System;
using System.Globalization;

namespace UnityEngine
{
	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Color color = Color.white;
		public Rect pixelInset;

		// x = position.x·Screen.width + pixelInset.x, width = localScale.x·Screen.width + pixelInset.width, y and height likewise
		public Rect GetScreenRect() => new Rect(
			transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y,
			transform.localScale.x * Screen.width + pixelInset.width, transform.localScale.y * Screen.height + pixelInset.height);

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public RectOffset margin = new RectOffset();
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; }
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();

		/// <summary>
		/// Layout calls here place nothing, and Width and Height options carry no size, unlike
		/// Unity, where they position and size the controls.
		/// </summary>
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void Space(float pixels) { }
		/// <summary>
		/// The scroll position comes back unchanged, unlike Unity, where dragging the view moves
		/// it.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
		public static void EndScrollView() { }

		public static void BeginHorizontal(params GUILayoutOption[] options) => Motor.grupo = new System.Collections.Generic.List<string>();

		public static void EndHorizontal()
		{
			Motor.LineasGUI.Add(string.Join(" | ", Motor.grupo));
			Motor.grupo = null;
		}

		public static void Label(string text, params GUILayoutOption[] options) => Motor.Dibujar(text);

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			text = Motor.Control("TextField", text);
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			Motor.Dibujar(text);
			return text;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			value = Math.Clamp(Motor.Control("HorizontalSlider", value), leftValue, rightValue);
			Motor.Dibujar(value.ToString("0.##", CultureInfo.InvariantCulture));
			return value;
		}

		public static int SelectionGrid(int selected, Texture[] images, int xCount, params GUILayoutOption[] options)
		{
			selected = Motor.Control("SelectionGrid", selected);
			Motor.Dibujar(selected.ToString());
			return selected;
		}
	}
}
