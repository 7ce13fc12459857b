using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: registers the scene builders with the engine stand-in, loads "menu" and runs frames
/// from the commands typed on standard input (see README).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("menu");
		Commands commands = new Commands(Console.Out);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			if (!commands.Execute(line)) break;
		PlayerPrefs.Save();
	}
}
