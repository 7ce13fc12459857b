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
	public readonly string Prefs;

	public static string Repo
	{
		get
		{
			string d = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(d, "stubs", "site"))) d = Path.GetDirectoryName(d);
			return d;
		}
	}

	public Game(string site = null, string prefs = null)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs);
		Environment.SetEnvironmentVariable("WWW_BASE", site ?? Path.Combine(Repo, "stubs", "site"));
		Engine.Reset();
		foreach (System.Reflection.FieldInfo f in typeof(BANK).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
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
	public static Game World(string before = "", string prefs = null)
	{
		Game g = new Game(null, prefs);
		g.Run("wait 1\n" + (prefs == null ? "click No, dont ask again\n" : "") + before + "\nclick SinglePlayer\nwait 1");
		return g;
	}

	public static PlayerCore Player { get { return BANK.plcore; } }

	/// <summary>Puts the player at x, z on the ground of the map.</summary>
	public static void Teleport(float x, float z) { Player.transform.position = new Vector3(x, -17, z); }

	/// <summary>Puts the player before an NPC and holds F until its screen opens.</summary>
	public void Talk(string npc)
	{
		Vector3 at = GameObject.Find(npc).transform.position;
		Teleport(at.x, at.z - 2);
		Run("hold F 0.5");
	}

	/// <summary>Holds ITEM in the first hotbar slot.</summary>
	public void Hold(string item)
	{
		BANK.inv.slot1 = item;
		BANK.inv.currp = 1;
		BANK.inv.picked = true;
		Run("wait 0.04");
	}

	public static T Find<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }
}
