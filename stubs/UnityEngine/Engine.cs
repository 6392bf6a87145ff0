// A plain stand-in for the Unity engine, holding only what this project calls:
// screen, time, input, saved preferences and the application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Input {
		// Set by the engine part for one frame: what went down, and where the mouse is (pixels, y up).
		public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
		public static bool GetKeyDown(string name) => keysDown.Contains(name);
	}

	// Kept in a plain text file, one key=value a line, read on first use and written by Save.
	public static class PlayerPrefs {
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path {
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (string[] pair in File.ReadAllLines(file).Select(line => line.Split('=')))
						values[pair[0]] = int.Parse(pair[1]);
			}
			return values;
		}

		public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => Values()[key] = value;
		public static void Save() => File.WriteAllLines(file, Values().Select(pair => pair.Key + "=" + pair.Value));
	}

	// The scenes themselves are the engine's: loading one is only announced.
	public static class Application {
		public static void LoadLevel(int index) => Console.WriteLine("load level " + index);
		public static void Quit() => Console.WriteLine("quit");
	}
}
