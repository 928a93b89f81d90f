using System;
using System.Linq;

// dotnet run --project examples/Game [-- WIDTHxHEIGHT] [--prefs FILE]
// Reads one command a line (tap X Y, press X Y, release X Y, key A, wait S) and prints the status
// after each.
int width = 1920, height = 1080;
string prefs = null;
for (int i = 0; i < args.Length; i++)
{
	string[] size = args[i].Split('x');
	if (args[i] == "--prefs" && i + 1 < args.Length)
		prefs = args[++i];
	else if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height))
	{
		Console.Error.WriteLine("usage: Game [WIDTHxHEIGHT] [--prefs FILE]");
		return 2;
	}
}

GameScene scene = GameScene.Launch(width, height, prefs);
Console.WriteLine(scene.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
	if (line.Trim().Length == 0) continue;
	Console.WriteLine("> " + line.Trim());
	Console.WriteLine(scene.Run(line) ? scene.Status() : "unknown command: tap X Y, press X Y, release X Y, key A, wait S");
}
return 0;
