using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game afresh, with its own settings file, and runs console commands.</summary>
public class Game
{
	readonly StringWriter output = new StringWriter();
	readonly Commands commands;
	public readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	public static string Repo
	{
		get
		{
			string d = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(d, "stubs", "site"))) d = Path.GetDirectoryName(d);
			return d;
		}
	}

	public Game(string site = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs);
		Environment.SetEnvironmentVariable("WWW_BASE", site ?? Path.Combine(Repo, "stubs", "site"));
		Engine.Reset();
		Scenes.Register();
		commands = new Commands(output);
		Engine.Load("menu");
	}

	/// <summary>Runs the commands, one a line, and returns what they printed.</summary>
	public string Run(string lines)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in lines.Split('\n')) if (!commands.Execute(line)) break;
		return output.ToString();
	}

	public static T Find<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
}
