// The start: runs the game from its first scene, reading the host's commands from the file named
// as the argument, or from standard input (see Host.cs and the README).
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host();
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : System.Console.In;
		string line;
		while (!Application.quitRequested && (line = input.ReadLine()) != null)
			host.Run(line);
	}
}
