using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's host, as the start does, and captures what it prints.</summary>
static class Play
{
	public const string ToMain = "start; wait 0.1; click Start; click A; wait 0.3";
	static Host host;

	/// <summary>A new launch running the lines (';' separates commands); returns what was printed.</summary>
	public static string Run(params string[] lines)
	{
		host = new Host();
		return Then(lines);
	}

	public static string Then(params string[] lines)
	{
		TextWriter saved = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines.SelectMany(l => l.Split(';')))
				host.Run(line);
		}
		finally
		{
			Console.SetOut(saved);
		}
		return output.ToString();
	}

	/// <summary>A prefs file holding "key i|s value" entries, and the command that loads it.</summary>
	public static string Prefs(params string[] entries)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, entries.Select(e => e.Replace(' ', '\t')));
		return "prefs " + path;
	}

	public static GameObject Go(string path) { return GameObject.Find(path); }
	public static T Get<T>(string path) where T : class { return GameObject.Find(path).GetComponent<T>(); }
	public static MainController Main { get { return Get<MainController>("MainController"); } }
	public static Vector3 Pos(string path) { return GameObject.Find(path).transform.position; }
}
