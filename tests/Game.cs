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

	/// <summary>A new game from the menu into the world, one second after the player appears.</summary>
	public static Game World(string before = "")
	{
		Game g = new Game();
		g.Run("wait 1\nclick No, dont ask again\n" + before + "\nclick SinglePlayer\nwait 1");
		return g;
	}

	public static PlayerCore Player { get { return BANK.plcore; } }

	/// <summary>Puts the player at x, z on the ground of the map.</summary>
	public static void Teleport(float x, float z) { Player.transform.position = new Vector3(x, -16, z); }

	public static T Find<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
}
