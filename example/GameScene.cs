// The engine's part for the bird scene: builds it as the game's scene would, then runs the frames
// of each typed command at 60 frames a second: the collision message, Update, then OnGUI.
using System;
using System.Linq;
using UnityEngine;

public class GameScene {
	public const string Usage = "commands: (empty line) | wait N | click | click NAME (a button drawn last frame) | esc | enter TAG | hit";
	public readonly Transform bird;
	public readonly KusHareket script;
	public int frame;
	public (string kind, string text, Rect rect)[] drawn = { };

	public GameScene(int width, int height) {
		Screen.width = width;
		Screen.height = height;
		Time.timeScale = 1;
		Transform parent = new GameObject("parent").transform;

		GameObject camera = new GameObject("camera");
		camera.transform.parent = parent;
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<AudioSource>(); // the background music
		Camera.main = camera.AddComponent<Camera>();

		GameObject player = new GameObject("bird");
		bird = player.transform;
		bird.parent = parent;
		player.AddComponent<AudioSource>(); // the one-shot sounds
		script = player.AddComponent<KusHareket>();
		// The inspector's fields: blank placeholders named after the fields.
		foreach (var field in typeof(KusHareket).GetFields()) {
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name, width = 128, height = 128 });
			else if (field.FieldType == typeof(GUISkin))
				field.SetValue(script, new GUISkin());
		}
		script.SendMessage("Awake");
		script.SendMessage("Start");
	}

	// Runs one typed line; false, with no frame run, for a line it doesn't know.
	public bool Run(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : null;
		switch (words[0]) {
			case "":
				return Frame();
			case "wait" when int.TryParse(argument, out int frames) && frames > 0:
				while (frames-- > 0)
					Frame();
				return true;
			case "click" when argument == null: // in the game area, on no control
				return Frame(click: new Vector2(Screen.width / 2f, Screen.height * 0.9f));
			case "click":
				var button = drawn.LastOrDefault(control => control.kind == "button" && control.text == argument);
				return button.text != null && Frame(click: button.rect.center);
			case "esc":
				Input.keysDown.Add("escape");
				return Frame();
			case "enter" when argument != null:
				Collider2D trigger = new GameObject(argument) { tag = argument }.AddComponent<Collider2D>();
				return Frame(() => script.SendMessage("OnTriggerEnter2D", trigger));
			case "hit":
				return Frame(() => script.SendMessage("OnCollisionEnter2D", new Collision2D()));
		}
		return false;
	}

	// The click is in GUI pixels, y down from the top.
	bool Frame(Action message = null, Vector2? click = null) {
		if (click is Vector2 at) {
			Input.mouseButtonsDown.Add(0);
			Input.mousePosition = new Vector3(at.x, Screen.height - at.y, 0);
		}
		Time.deltaTime = Time.timeScale / 60;
		message?.Invoke();
		script.SendMessage("Update");
		GUI.drawn.Clear();
		script.SendMessage("OnGUI");
		drawn = GUI.drawn.ToArray();
		Input.mouseButtonsDown.Clear();
		Input.keysDown.Clear();
		frame++;
		return true;
	}

	public override string ToString() =>
		$"frame {frame}: bird at {bird.position}, tilt {bird.eulerAngles.z:0.##}, timeScale {Time.timeScale}"
		+ string.Concat(drawn.Select(control => $"\n  {control.kind} \"{control.text.Replace("\n", " / ")}\" at {control.rect}"));
}
