// Stand-in for the Unity engine's UI and Analytics: only the members that the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string words;

		public string text
		{
			get => words;
			set => Set(ref words, value, "text " + value);
		}
	}

	public class Image : Behaviour
	{
		Sprite picture;
		Color tint;

		public Sprite sprite
		{
			get => picture;
			set => Set(ref picture, value, "sprite " + value);
		}

		public Color color
		{
			get => tint;
			set => Set(ref tint, value, "colour " + value);
		}
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Button : Behaviour
	{
		public SpriteState spriteState;
		bool on = true;

		public bool interactable
		{
			get => on;
			set => Set(ref on, value, value ? "can be pressed" : "can't be pressed");
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Analytics
{
	// Sends nothing anywhere: each event is a line on standard output.
	public static class Analytics
	{
		public static void CustomEvent(string name) => Engine.Say("analytics " + name);

		public static void CustomEvent(string name, IDictionary<string, object> data) => Engine.Say("analytics " + name + " " + string.Join(", ", data.Select(d => d.Key + "=" + d.Value)));
	}
}
