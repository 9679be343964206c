using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Starts the game as the host does, with every static of the game and the stand-in back at its
/// first value and progress saved to a file of the tests' own; then types the host's commands.
/// </summary>
public abstract class Play
{
	static readonly Dictionary<FieldInfo, object> firstValues = Snapshot ();
	protected readonly StringWriter output = new StringWriter ();
	protected readonly Commands commands;

	protected Play ()
	{
		foreach (KeyValuePair<FieldInfo, object> field in firstValues) field.Key.SetValue (null, field.Value);
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "car-chase-tests.txt");
		File.Delete (PlayerPrefs.path);
		commands = Program.Start (output);
	}

	static Dictionary<FieldInfo, object> Snapshot ()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object> ();
		foreach (Assembly assembly in new Assembly[] { typeof(Menu).Assembly, typeof(Engine).Assembly })
			foreach (Type type in assembly.GetTypes ()) {
				if (type.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor (type.TypeHandle);
				foreach (FieldInfo f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) values [f] = f.GetValue (null);
			}
		return values;
	}

	/// <summary>
	/// Types the lines and returns what the host printed for them.
	/// </summary>
	protected string Run (params string[] lines)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines) commands.Run (line);
		return output.ToString ();
	}

	protected static GameObject Find (string path)
	{
		return Commands.Find (path);
	}

	/// <summary>
	/// Loads a mission scene straight away, as the loading scene would.
	/// </summary>
	protected void Mission (int lvl)
	{
		BotControl.lvl = lvl;
		Engine.LoadScene (lvl + 3);
	}
}
