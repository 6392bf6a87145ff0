// The start: plays the bird scene from typed commands, one line a frame (or N with wait).
// Usage: dotnet run --project example [WIDTHxHEIGHT], 800x600 by default.
using System;

string[] size = (args.Length > 0 ? args[0] : "800x600").Split('x');
GameScene scene = new GameScene(int.Parse(size[0]), int.Parse(size[1]));
Console.WriteLine(GameScene.Usage);
Console.WriteLine(scene);
for (string line; (line = Console.ReadLine()) != null;)
	Console.WriteLine(scene.Run(line) ? scene.ToString() : GameScene.Usage);
