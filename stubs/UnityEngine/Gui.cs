// Stand-in for the Unity engine (UnityEngine): IMGUI. Unity can't run here and nothing is rendered:
// each draw is recorded for the frame (Engine.draws), and a click (Engine.Click) is taken by the first
// GUI.Button of that frame whose rect holds it, and by no other.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState (), hover = new GUIStyleState ();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static void Record (string kind, Rect rect, Texture texture, string text)
		{
			Engine.draws.Add (new GuiDraw { kind = kind, rect = rect, texture = texture ? texture.name : null, text = text, rotation = matrix.zRotation });
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Record ("Button", position, style.normal.background, text);
			if (Engine.click == null || !position.Contains (Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static void DrawTexture (Rect position, Texture image) { Record ("DrawTexture", position, image, null); }
		public static void Box (Rect position, string text) { Record ("Box", position, null, text); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS (pivot, Quaternion.Euler (0, 0, angle), Vector3.one) * Matrix4x4.TRS (-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
