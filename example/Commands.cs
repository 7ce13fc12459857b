/*
 * Runs the text commands that drive the game one line at a time. Execute splits a line into words
 * and switches on the first one. Most commands pass input to Input, GUI or Network and then
 * advance Engine time, while screen and inspect only print state. The constructor points
 * Engine.Log at the same writer, so engine messages and replies come out interleaved in order.
 * Execute returns false on "quit" or once Engine.QuitRequested is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The console commands of the start, one a line.</summary>
public class Commands
{
	readonly TextWriter output;
	public Commands(TextWriter output) { this.output = output; Engine.Log = output.WriteLine; }

	/// <summary>
	/// The invariant culture makes "0.5" read as half a second whatever the machine's locale is.
	/// </summary>
	static float Seconds(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// The match ignores case, so "space" and "Space" give the same KeyCode.
	/// </summary>
	static KeyCode Key(string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	/// <summary>Runs one command; false for quit.</summary>
	public bool Execute(string line)
	{
		// Empty entries are dropped, so runs of spaces never produce empty words and w[0] is
		// always the command.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		// rest keeps the inner spacing of everything after the command word: "click  Start  Game"
		// gives rest "Start  Game".
		string rest = w.Length > 1 ? line.Trim().Substring(w[0].Length).Trim() : "";
		switch (w[0])
		{
			case "quit": return false;
			case "wait": Engine.Run(Seconds(w[1])); break;
			// Commands that act on a frame then advance the engine by two Engine.Step lengths.
			case "press": Input.Press(Key(w[1])); Engine.Run(2 * Engine.Step); break;
			// "hold W+LeftShift 2" holds both keys for 2 seconds and then runs the engine for
			// those 2 seconds.
			case "hold": foreach (string k in w[1].Split('+')) Input.Hold(Key(k), Seconds(w[2])); Engine.Run(Seconds(w[2])); break;
			case "mouse": Input.Mouse(int.Parse(w[1])); Engine.Run(2 * Engine.Step); break;
			case "click": if (GUI.Click(rest)) Engine.Run(2 * Engine.Step); else output.WriteLine("nothing to click: " + rest); break;
			case "hover": if (GUI.Hover(rest)) Engine.Run(2 * Engine.Step); else output.WriteLine("nothing to hover: " + rest); break;
			// The first word after "type" is the control index and the remaining text is what gets
			// typed. "type 3" alone types an empty string.
			case "type": GUI.Type(int.Parse(w[1]), w.Length > 2 ? rest.Substring(w[1].Length).Trim() : ""); Engine.Run(2 * Engine.Step); break;
			// The axis name is every word between the command and the last word: "axis Mouse X
			// 0.5" sets "Mouse X" to 0.5. This command does not advance time.
			case "axis": Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), Seconds(w[w.Length - 1])); break;
			// Any second word other than "join" leaves.
			case "net": if (w[1] == "join") Network.Join(); else Network.Leave(); Engine.Run(2 * Engine.Step); break;
			case "screen": Screen(); break;
			case "inspect": Inspect(rest); break;
			default: output.WriteLine("unknown command: " + w[0]); break;
		}
		// A command can end the run by making the engine request a quit.
		return !Engine.QuitRequested;
	}

	void Screen()
	{
		output.WriteLine("level: " + Application.loadedLevelName);
		// A caption drawn more than once is numbered (#1 the first), as click and hover take it; a
		// control drawn in a colour other than white shows that colour.
		foreach (DrawnControl c in GUI.LastFrame)
		{
			List<DrawnControl> same = GUI.LastFrame.Where(d => d.text == c.text).ToList();
			// Numbering follows the order in the frame: three "OK" buttons print "#1", "#2" and
			// "#3". Empty captions are never numbered.
			output.WriteLine(c.kind + ": " + c.text + (same.Count > 1 && c.text != "" ? " #" + (same.IndexOf(c) + 1) : "") + (c.color != Color.white ? " " + c.color : ""));
		}
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			GUIText t = g.GetComponent<GUIText>();
			if (t != null && t.enabled && t.text != "") output.WriteLine("GUIText " + g.name + ": " + t.text);
		}
	}

	void Inspect(string name)
	{
		GameObject g = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
		if (g == null) { output.WriteLine("no object " + name); return; }
		output.WriteLine(g.name + " at " + g.transform.position + " rotation " + g.transform.eulerAngles + (g.activeInHierarchy ? "" : " (inactive)"));
		foreach (Component c in g.GetComponents(typeof(Component)))
		{
			if (c is Transform) continue;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.Name == "useGUILayout") continue;
				object v = f.GetValue(c);
				// Arrays print only their length, such as "[3]".
				output.WriteLine("  " + c.GetType().Name + "." + f.Name + " = " + (v is Array ? "[" + ((Array)v).Length + "]" : v));
			}
			// DeclaredOnly keeps only the properties the component's own class declares. Indexers
			// are skipped because GetValue with no index would not work for them.
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (p.GetIndexParameters().Length == 0) output.WriteLine("  " + c.GetType().Name + "." + p.Name + " = " + p.GetValue(c));
		}
	}
}
