using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Runs the game in place of Unity: loads scene 0 at 1280x720, then carries out the commands read from
/// standard input, one a line, until quit, the end of input or the game quitting.
/// </summary>
public static class Program {

	public static void Main () {
		Commands commands = Start(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && commands.Run(line)) {
		}
	}

	/// <summary>
	/// Resets the engine stand-in, sets the screen, registers the scene builder and loads scene 0.
	/// The game's statics are left as they are, as Unity leaves them across scenes.
	/// </summary>
	public static Commands Start (TextWriter output) {
		Engine.Reset();
		Screen.SetResolution(1280, 720, false);
		Engine.sceneBuilder = Scenes.Build;
		Engine.sceneLoaded = scene => output.WriteLine("scene " + scene + " loaded");
		Engine.LoadScene(0);
		return new Commands(output);
	}
}
