// Stands in for Unity's player: starts the game on its first scene and takes typed commands from
// standard input, or from the file given as argument. Saves go to $GAME_DATA (default
// ~/.local/share/citygrid), which is Application.persistentDataPath; the game's Debug.Log output goes
// to player.log there, as a Unity player's log does.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		if (string.IsNullOrEmpty(data))
			data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "citygrid");
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;

		TextWriter screen = Console.Out;
		StreamWriter log = new StreamWriter(Path.Combine(data, "player.log"));
		log.AutoFlush = true;
		Console.SetOut(log);

		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		CommandRunner runner = new CommandRunner(screen);
		Scenes.register();
		runner.start(Scenes.names[0]);
		screen.WriteLine("started on " + Application.loadedLevelName + "; saves in " + data + "; type show, click <name>, tap <name>, wait <s>, quit");
		runner.runAll(input);
		log.Dispose();
		return 0;
	}
}
