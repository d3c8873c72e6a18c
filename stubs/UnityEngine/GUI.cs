// Stand-in for the Unity engine (it is not rebuilt here): immediate-mode GUI. Nothing is drawn:
// each Label, DrawTexture and Button of the frame is recorded for the host to show, and a tap
// that the host hands in (Engine.Tap) makes the Button under it return true.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIContent
	{
		public Texture image;

		public GUIContent(Texture image)
		{
			this.image = image;
		}
	}

	// One thing drawn: "label", "texture" or "button", with its text or texture name.
	public class GUIItem
	{
		public string kind, text;
		public Rect rect;
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin current = defaultSkin;
		public static Color contentColor = Color.white;
		public static Color backgroundColor = Color.white;
		internal static readonly List<GUIItem> drawn = new List<GUIItem>();
		internal static float[] tap;

		// Null gives the default skin.
		public static GUISkin skin
		{
			get { return current; }
			set { current = value ?? defaultSkin; }
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add(new GUIItem { kind = "label", rect = position, text = text });
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(new GUIItem { kind = "texture", rect = position, text = image == null ? "none" : image.name });
		}

		public static bool Button(Rect position, GUIContent content)
		{
			drawn.Add(new GUIItem { kind = "button", rect = position, text = content.image == null ? "none" : content.image.name });
			bool hit = tap != null && tap[0] >= position.x && tap[0] <= position.x + position.width && tap[1] >= position.y && tap[1] <= position.y + position.height;
			if(hit)
				tap = null;
			return hit;
		}
	}
}
