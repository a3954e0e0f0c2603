// Stand-in for Unity's immediate-mode GUI (UnityEngine): each call appends a line to the
// frame's screen list (what, where, texture or style name, text); a button is pressed when a
// click was queued for its custom style name (Engine.Click) and it is the first one drawn.
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public static GUISkin skin;

		static void Draw(string what, Rect position, string name, string text)
		{
			Engine.drawing.Add(what + " " + position + " " + (name ?? "none") + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\""));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture", position, image == null ? null : image.name, null);
		}

		/// <summary>
		/// Pressed by the queued style name alone; Unity tests the mouse against the position.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, style.name, text);
			if (Engine.click != null && Engine.click == style.name)
			{
				Engine.click = null;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("Box", position, style.name, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, style.name, text);
		}

		public static void BeginGroup(Rect position)
		{
			Draw("BeginGroup", position, "group", null);
		}

		public static void EndGroup()
		{
			Engine.drawing.Add("EndGroup");
		}
	}
}
