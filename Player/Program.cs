using System;

/// <summary>The start: plays the part of the Unity player and of the scene files.
/// Usage: Player.exe [SCENE], then commands on standard input, one a line.</summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Play.Boot("PlayerPrefs.txt");
		Play.Load(args.Length > 0 ? args[0] : "Title");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Play.Command(line)) break;
		}
		return 0;
	}
}
