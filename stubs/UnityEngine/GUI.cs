// Stands in for the Unity engine: an immediate-mode GUI that records what it draws on a 1024x768 screen.
namespace UnityEngine {
	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public class Texture : Object {}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();
	}

	public static class GUI {
		static GUISkin current, fallback = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin { get { return current ?? fallback; } set { current = value; } }

		public static void Label (Rect position, string text, GUIStyle style){ Draw("label", position, text); }
		public static void Box (Rect position, string text, GUIStyle style){ Draw("box", position, text); }
		public static void DrawTexture (Rect position, Texture image){ Draw("texture", position, image?.name); }
		public static bool Button (Rect position, string text, GUIStyle style){ return Draw("button", position, text) && Engine.clicked; }
		public static bool RepeatButton (Rect position, string text, GUIStyle style){ return Draw("button", position, text) && Engine.held; }

		// Records the rect on the screen, and tells whether the mouse is inside it.
		static bool Draw (string kind, Rect position, string text){
			var r = matrix.Apply(position);
			Engine.drawn.Add(kind + " " + r + " " + text);
			return Engine.mouseX >= r.x && Engine.mouseX < r.x + r.width && Engine.mouseY >= r.y && Engine.mouseY < r.y + r.height;
		}
	}
}
