/*
 * Plays the bird scene through GameScene.Run with the lines a user would type, then checks the
 * drawn controls, the transforms, Time.timeScale, the console lines the stubs write for sounds,
 * level loads and quit, and the saved PlayerPrefs file. Each test instance gets its own temporary
 * prefs file and captures Console output, so Said counts only this test's lines. Because Screen,
 * Time, Input, AudioListener and PlayerPrefs are static, tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's statics are shared by every scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays example/'s scene with the commands a user types, on a PlayerPrefs file of its own.
public class KusHareketTests : IDisposable {
	/// <summary>
	/// GetTempFileName creates an empty file, which PlayerPrefs reads as no keys, so every GetInt
	/// starts at 0.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();

	public KusHareketTests() {
		// Setting path also drops PlayerPrefs' cached values, so nothing read by an earlier test
		// carries over.
		PlayerPrefs.path = prefs;
		Console.SetOut(output);
	}

	public void Dispose() => File.Delete(prefs);

	/// <summary>
	/// A line that Run rejects fails the test, and the failure names that line.
	/// </summary>
	static GameScene Play(GameScene scene, params string[] lines) {
		foreach (string line in lines)
			Assert.True(scene.Run(line), line);
		return scene;
	}

	static GameScene Play(params string[] lines) => Play(new GameScene(800, 600), lines);

	// A new run of the game on the same PlayerPrefs file.
	GameScene NextRun(params string[] lines) {
		// Reassigning the same path drops the cache, so the next run rereads what the last run
		// saved. AudioListener.volume is reset by hand because GameScene's constructor resets only
		// the screen size and timeScale.
		PlayerPrefs.path = prefs;
		AudioListener.volume = 1;
		return Play(lines);
	}

	static bool Drawn(GameScene scene, string text) => scene.drawn.Any(control => control.text == text);

	static string Score(GameScene scene) => scene.drawn.First(control => control.text.StartsWith("Score: ")).text;

	/// <summary>
	/// Output builds up over the whole test, so counts include every earlier run in it unless the
	/// buffer is cleared.
	/// </summary>
	int Said(string line) => output.ToString().Split(Environment.NewLine).Count(said => said == line);

	[Fact]
	public void BirdFallsAndMovesOnAndAClickLiftsIt() {
		// Ten frames, each with deltaTime 1/60 while timeScale is 1.
		GameScene scene = Play("wait 10");
		Vector3 fallen = scene.bird.position;
		Assert.True(fallen.y < 0);
		Assert.True(scene.bird.parent.position.x > 0);
		Play(scene, "click");
		Assert.True(scene.bird.position.y > fallen.y);
		Assert.Equal(1, Said("sound kanatSes"));
	}

	[Fact]
	public void PassingAGapScores() {
		// The score label keeps its raw newline; only GameScene.ToString turns it into " / ".
		Assert.Equal("Score: 1\nHigh Score: 0", Score(Play("enter SkorTemasAlani")));
		Assert.Equal(1, Said("sound skorSes"));
	}

	[Fact]
	public void HitsAndLeavingTheScreenEndTheGame() {
		GameScene scene = Play("hit");
		Assert.Equal(1, Said("sound olumSes"));
		Assert.True(Drawn(scene, "G A M E  O V E R"));
		float x = scene.bird.parent.position.x;
		Play(scene, "wait 5");
		Assert.Equal(x, scene.bird.parent.position.x);

		// Ninety frames leave the game running while a hundred end it, so the end comes somewhere
		// between those frame counts.
		Assert.False(Drawn(Play("wait 90"), "G A M E  O V E R"));
		Assert.True(Drawn(Play("wait 100"), "G A M E  O V E R"));
		Assert.True(Drawn(Play("enter Boru"), "G A M E  O V E R"));
	}

	[Fact]
	public void HighScoreIsSavedForTheNextRun() {
		Play("enter SkorTemasAlani", "enter SkorTemasAlani", "hit");
		Assert.Contains("YuksekSkor=2", File.ReadAllLines(prefs));
		Assert.Equal("Score: 0\nHigh Score: 2", Score(NextRun("")));
	}

	[Fact]
	public void EscapeAndThePauseButtonPause() {
		GameScene scene = Play("esc");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn(scene, "P A U S E D"));
		// The empty line runs one more frame, so drawn shows the GUI after the click was handled
		// rather than the pass it happened in.
		Play(scene, "click R E S U M E", "");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Drawn(scene, "P A U S E D"));
		Play(scene, "click pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn(scene, "P A U S E D"));
	}

	[Fact]
	public void MenusLoadLevelsAndQuit() {
		foreach (string menu in new[] { "hit", "esc" })
			foreach (var (button, said) in new[] { ("R E S T A R T", "load level 1"), ("M A I N  M E N U", "load level 0"), ("E X I T", "quit") }) {
				// The buffer is cleared so that Said sees only this button's line.
				output.GetStringBuilder().Clear();
				Play(menu, "click " + button);
				Assert.Equal(1, Said(said));
			}
		// Leaving through the pause menu, or through the game-over screen after esc, must leave
		// timeScale at 1.
		foreach (string[] lines in new[] { new[] { "esc" }, new[] { "hit", "esc" } })
			foreach (string button in new[] { "R E S T A R T", "M A I N  M E N U" }) {
				Play(lines.Append("click " + button).ToArray());
				Assert.Equal(1, Time.timeScale);
			}
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSavedForTheNextRun() {
		// A click only finds buttons drawn in the last frame, so esc first shows the menu that
		// holds them.
		GameScene scene = Play("esc", "click Musicon");
		Assert.Equal(0, Camera.main.audio.volume);
		Play(scene, "click SoundTEX", "");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Drawn(scene, "OFFTEX"));
		Assert.Contains("Ses=1", File.ReadAllLines(prefs));
		Assert.Contains("BackSes=1", File.ReadAllLines(prefs));

		scene = NextRun("esc");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Camera.main.audio.volume);
		Assert.True(Drawn(scene, "OFFTEX"));
	}

	[Fact]
	public void NothingScoresOrFlapsAfterDeathAndTheDeathSoundPlaysOnce() {
		GameScene scene = Play("hit", "hit", "enter Boru", "enter SkorTemasAlani", "click");
		Assert.Equal(1, Said("sound olumSes"));
		Assert.Equal(0, Said("sound skorSes") + Said("sound kanatSes"));
		Assert.Equal("Score: 0\nHigh Score: 0", Score(scene));
	}

	[Fact]
	public void StoredHighScoreNeverGoesDown() {
		// The file is seeded with YuksekSkor=2; a run that scores one and dies must leave it at 2.
		File.WriteAllText(prefs, "YuksekSkor=2\n");
		Play("enter SkorTemasAlani", "hit");
		Assert.Contains("YuksekSkor=2", File.ReadAllLines(prefs));
	}

	[Fact]
	public void AfterGameOverThereIsNoPause() {
		GameScene scene = Play("hit", "click pause");
		Assert.Equal(1, Time.timeScale);
		Play(scene, "esc");
		Assert.True(Drawn(scene, "G A M E  O V E R"));
		Assert.False(Drawn(scene, "P A U S E D"));
	}

	[Fact]
	public void NoMusicButtonWhileTheSoundIsOffAndTheMusicOn() {
		foreach (int width in new[] { 800, 1280 }) {
			GameScene scene = Play(new GameScene(width, 720), "esc", "click SoundTEX", "");
			Assert.True(Drawn(scene, "OFFTEX"));
			Assert.False(Drawn(scene, "Musicon"));
			Play(scene, "click OFFTEX");
		}
	}

	[Fact]
	public void WideScreensTakeTheLargeLayout() {
		// Width 1024 gets the small sizes and 1025 the large ones, so the layout switches between
		// them; 128 is the placeholder texture width that GameScene sets.
		foreach (var (width, pause, sound) in new[] { (1024, 42f, 64f), (1025, 64f, 128 / 1.5f) }) {
			GameScene scene = Play(new GameScene(width, 720), "esc");
			Assert.Equal(pause, scene.drawn.Single(control => control.text == "pause").rect.width);
			Assert.Equal(sound, scene.drawn.Single(control => control.text == "SoundTEX").rect.width);
		}
	}
}
