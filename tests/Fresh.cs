using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>A clean engine with empty PlayerPrefs in a folder of its own and a game server stand-in of its own, for each test.</summary>
public abstract class Fresh : IDisposable
{
	protected readonly string Folder = Path.Combine (Path.GetTempPath (), "cricket-tests-" + Guid.NewGuid ().ToString ("N"));

	protected Fresh ()
	{
		Directory.CreateDirectory (Folder);
		EngineHost.Reset ();
		EngineHost.PrefsFolder = Folder;
		Host.Server = new GameServer ();
	}

	public void Dispose ()
	{
		EngineHost.Reset ();
		Host.Server.Stop ();
		Directory.Delete (Folder, true);
	}
}
