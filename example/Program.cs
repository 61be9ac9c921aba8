// The start: plays the engine's part (example/Host.cs) for the game in src/, reading commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		Console.WriteLine(Host.View());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == string.Empty) continue;
			string problem = Host.Command(line);
			Console.WriteLine(problem ?? Host.View());
		}
	}
}
