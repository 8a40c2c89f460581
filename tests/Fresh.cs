using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A clean engine with empty PlayerPrefs in a folder of its own, a game server stand-in of its own,
/// and the game's static state as a new start of the program has it, for each test.
/// </summary>
public abstract class Fresh : IDisposable
{
	protected readonly string Folder = Path.Combine (Path.GetTempPath (), "cricket-tests-" + Guid.NewGuid ().ToString ("N"));
	static readonly FieldInfo[] statics = typeof(CONTROLLER).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsSubclassOf (typeof(Delegate))).ToArray ();
	static readonly object[] startValues = statics.Select (f => Copy (f.GetValue (null))).ToArray ();

	protected Fresh ()
	{
		NewStart ();
		Directory.CreateDirectory (Folder);
		EngineHost.Reset ();
		EngineHost.PrefsFolder = Folder;
		Host.Server = new GameServer ();
	}

	/// <summary>The game's static state as a new start of the program has it.</summary>
	protected static void NewStart ()
	{
		for (int i = 0; i < statics.Length; i++)
			statics [i].SetValue (null, Copy (startValues [i]));
	}

	static object Copy (object value)
	{
		return value is Array a ? a.Clone () : value is IList list ? Activator.CreateInstance (list.GetType (), list) : value;
	}

	public void Dispose ()
	{
		EngineHost.Reset ();
		Host.Server.Stop ();
		Directory.Delete (Folder, true);
	}
}
