using System;
using System.IO;

/// <summary>
/// The start: starts the game server stand-in, loads the boot scene, runs frames, then reads typed
/// commands, one a line, from standard input.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		UnityEngine.EngineHost.Log = Console.WriteLine;
		Host.Server = new GameServer ();
		int at = Array.IndexOf (args, "--latest-version");
		if (at >= 0)
			GameServer.LatestVersion = int.Parse (args [at + 1]);
		GameServer.Maintenance = Array.IndexOf (args, "--maintenance") >= 0;
		Host.Start (Path.Combine (Path.GetTempPath (), "cricket-example-prefs"));
		string line;
		while ((line = Console.ReadLine ()) != null && !UnityEngine.EngineHost.QuitRequested) {
			try {
				Host.Run (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}
}
