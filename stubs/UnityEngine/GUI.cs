// Engine stand-in: the immediate-mode GUI. What is drawn goes to EngineHost.Drawn, in screen pixels from
// the top left; a button is clicked when the frame's mouse release falls in its rect.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TextAnchor { UpperLeft, MiddleCenter, LowerLeft, LowerRight }

	public enum ScaleMode { StretchToFill }

	public class GUIStyleState {
		public Color textColor = Color.black;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
		public float fixedWidth;
		public float fixedHeight;

		// An estimate: each character is 0.6 of the font size wide (12 when no size is set).
		public Vector2 CalcSize(GUIContent content) {
			float size = fontSize > 0 ? fontSize : 12;
			return new Vector2((content.text ?? string.Empty).Length * size * 0.6f, size * 1.2f);
		}
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
	}

	public class GUIContent {
		public string text;
		public Texture image;
		public static GUIContent none { get { return new GUIContent(string.Empty); } }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		private static readonly Stack<Vector2> groups = new Stack<Vector2>();
		private static Vector2 offset;
		private static bool clickUsed;

		internal static void BeginFrame() {
			matrix = Matrix4x4.identity;
			color = Color.white;
			groups.Clear();
			offset = Vector2.zero;
			clickUsed = false;
			EngineHost.Drawn.Clear();
		}

		public static void BeginGroup(Rect position) {
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() {
			offset = groups.Pop();
		}

		private static void Draw(string kind, Rect position, GUIContent content, GUIStyle style) {
			Vector3 corner = matrix.MultiplyPoint3x4(new Vector3(position.x + offset.x, position.y + offset.y, 0));
			EngineHost.Drawn.Add(new GuiDraw {
				kind = kind, text = content.text, texture = content.image == null ? null : content.image.name,
				rect = new Rect(corner.x, corner.y, position.width, position.height),
				color = style == null ? color : style.normal.textColor
			});
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style) {
			Draw("Button", position, content, style);
			if(clickUsed || !Input.GetMouseButtonUp(0)) return false;
			Vector3 p = matrix.inverse.MultiplyPoint3x4(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
			clickUsed = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height).Contains(new Vector2(p.x, p.y));
			return clickUsed;
		}

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
		public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image), skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }

		public static void Label(Rect position, string text) { Draw("Label", position, new GUIContent(text), null); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, new GUIContent(text), style); }
		public static void Label(Rect position, Texture image) { Draw("Label", position, new GUIContent(image), null); }

		public static void Box(Rect position, Texture image) { Draw("Box", position, new GUIContent(image), null); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, new GUIContent(text), style); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Draw("Box", position, content, style); }

		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, new GUIContent(image), null); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	}
}
