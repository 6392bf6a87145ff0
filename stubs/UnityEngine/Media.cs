// A plain stand-in for the Unity engine, holding only what this project calls:
// blank art, sound that is written out, and the immediate-mode GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip {
		public string name;
	}

	public class Texture {
		public string name;
		public int width, height;
	}

	public class GUISkin { }

	public class AudioSource : Component {
		public float volume = 1;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public static class GUI {
		public static GUISkin skin;
		// What this pass drew, in order, for the engine part to show; it clears the list before each pass.
		public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string kind, string text, Rect rect)>();

		public static void Label(Rect position, string text) => drawn.Add(("label", text, position));

		// True when this frame's click falls inside the button.
		public static bool Button(Rect position, string text) {
			drawn.Add(("button", text, position));
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button(Rect position, Texture image) => Button(position, image.name);
	}
}
