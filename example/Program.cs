// Starts the game from its title screen and plays it from standard input, one command a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "game.prefs";
		int seed = Environment.TickCount;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs")
				prefs = args[i + 1];
			else if (args[i] == "--seed")
				seed = int.Parse(args[i + 1]);
		}
		PlayerPrefs.Load(prefs);
		UnityEngine.Random.InitState(seed);
		var host = new Host(Scene.Build());
		Console.WriteLine("title screen up (seed " + seed + ", prefs " + prefs + "); commands: tap NAME, hold NAME SECONDS, wait SECONDS, key escape, status, show NAME");
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(host.Run(line));
		if (Application.quitRequested)
			Console.WriteLine("the game quit");
	}
}
