// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI of OnGUI. A label is shown when its
// text changes; a button reports a click when the host pressed the button with that caption.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly Dictionary<string, string> labels = new Dictionary<string, string>();
		internal static HashSet<string> buttonsShown = new HashSet<string>(), buttonsLastFrame = new HashSet<string>();

		public static void Label(Rect position, string text)
		{
			string key = position.x + "," + position.y;
			if (!labels.TryGetValue(key, out string old) || old != text) { labels[key] = text; EngineHost.Output("[gui] " + text); }
		}

		public static bool Button(Rect position, string text)
		{
			buttonsShown.Add(text);
			return pressed.Remove(text);
		}

		internal static void EndFrame() { pressed.Clear(); buttonsLastFrame = buttonsShown; buttonsShown = new HashSet<string>(); }
		internal static void Reset() { pressed.Clear(); labels.Clear(); buttonsShown.Clear(); buttonsLastFrame.Clear(); }
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }
}
