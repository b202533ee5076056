// The start: loads the Logo scene, then runs the host commands read from standard input, one a
// line, until the input ends or `quit` (see README).
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene("Logo");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Commands.Run(line);
		}
	}
}
