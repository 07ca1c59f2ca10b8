using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part: registers the scenes, loads the first and plays it from commands read
/// from standard input, one a line: tap X Y, hold X Y SECONDS, key NAME [SECONDS], wait SECONDS,
/// screen. The optional argument names the prefs file.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Host.Reset(1280, 720, args.Length > 0 ? args[0] : "prefs.txt");
		Scenes.Register();
		Host.Load(0);
		Host.Frame();
		string line;
		while (!Host.Quit && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			if (w[0] == "tap")
				Host.Tap(Number(w[1]), Number(w[2]));
			else if (w[0] == "hold")
				Host.Hold(Number(w[1]), Number(w[2]), Number(w[3]));
			else if (w[0] == "key")
				Host.Key(w[1], w.Length > 2 ? Number(w[2]) : 0);
			else if (w[0] == "wait")
				Host.Wait(Number(w[1]));
			else if (w[0] == "screen")
				Console.WriteLine(string.Join(Environment.NewLine, Host.Drawn));
			else
				Console.WriteLine("unknown command");
		}
		PlayerPrefs.Save();
	}

	static float Number (string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
