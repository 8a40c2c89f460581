using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part: registers the scenes, loads the boot scene, runs frames and carries out the typed
/// commands (wait, key, click, call, type, look). The tests drive the game through it too.
/// </summary>
public static class Host
{
	/// <summary>The game server stand-in the game's settings point at (started by the program, or by each test).</summary>
	public static GameServer Server;

	public static void Start (string prefsFolder)
	{
		EngineHost.Reset ();
		EngineHost.PrefsFolder = prefsFolder;
		GameServer.Decrypt = Encryption.decryptPointsSystem;
		GameServer.Encrypt = Encryption.encryptPointsSystem;
		CONTROLLER.PHPbaseURL = Server.Url;
		Scenes.Register ();
		EngineHost.LoadScene ("Preloader");
		PHPManager.Instance.isOnlinePhpServer = false;
		PHPManager.Instance.LocalPhpUri = Server.Url;
	}

	public static void Run (string line)
	{
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#"))
			return;
		switch (words [0]) {
		case "wait":
			EngineHost.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "key":
			EngineHost.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), words [1]));
			EngineHost.Frame ();
			break;
		case "click":
			int at = Array.FindIndex (words, 2, w => w.Contains ('.')); // NAME may hold spaces; a toggle may have no handler
			at = at < 0 ? words.Length : at;
			Click (string.Join (" ", words, 1, at - 1), words.ElementAtOrDefault (at), words.Skip (at + 1).ToArray ());
			break;
		case "call":
			Call (words [1], words.Skip (2).ToArray ());
			break;
		case "type":
			Find (words [1]).GetComponentInChildren<UILabel> ().text = string.Join (" ", words.Skip (2));
			break;
		case "look":
			Console.WriteLine (Look ());
			break;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			break;
		}
	}

	/// <summary>Sets UICamera.selectedObject and sends the method, as an NGUI button does.</summary>
	public static void Click (string name, string target, params string[] args)
	{
		GameObject selected = Find (name);
		bool made = selected == null;
		if (made)
			selected = new GameObject (name);
		UIToggle toggle = selected.GetComponent<UIToggle> ();
		if (toggle != null)
			toggle.value = toggle.group != 0 || !toggle.value; // a toggle flips (one of a group checks) before it calls its handler
		UICamera.selectedObject = selected;
		if (target != null)
			Call (target, args);
		if (made)
			UnityEngine.Object.Destroy (selected);
		EngineHost.Frame ();
	}

	/// <summary>Calls Script.Method on the scene's script, public or not (a GameObject argument by name); an IEnumerator runs as a coroutine.</summary>
	public static object Call (string target, params string[] args)
	{
		string[] parts = target.Split ('.');
		MonoBehaviour script = Script (parts [0]);
		if (script == null)
			throw new ArgumentException ("no script " + parts [0] + " in the scene");
		MethodInfo method = script.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
			.First (m => m.Name == parts [1] && m.GetParameters ().Length == args.Length);
		object[] values = method.GetParameters ().Select ((p, i) => p.ParameterType == typeof(GameObject) ? Find (args [i]) : Convert.ChangeType (args [i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
		object result = method.Invoke (method.IsStatic ? null : script, values);
		if (result is IEnumerator routine)
			script.StartCoroutine (routine);
		return result;
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? All ().FirstOrDefault (go => go.name == name);
	}

	public static MonoBehaviour Script (string typeName)
	{
		return All ().SelectMany (go => go.GetComponents<MonoBehaviour> ()).FirstOrDefault (s => s.GetType ().Name == typeName);
	}

	static IEnumerable<GameObject> All ()
	{
		return EngineHost.Roots.SelectMany (Tree);
	}

	static IEnumerable<GameObject> Tree (GameObject go)
	{
		yield return go;
		foreach (Transform child in go.transform)
			foreach (GameObject below in Tree (child.gameObject))
				yield return below;
	}

	/// <summary>The loaded scene, the current page and the active objects with their label texts.</summary>
	public static string Look ()
	{
		var text = new System.Text.StringBuilder ();
		text.AppendLine ("scene " + Application.loadedLevelName + ", page \"" + CONTROLLER.CurrentPage + "\"");
		foreach (GameObject root in EngineHost.Roots)
			Describe (root, 0, text);
		return text.ToString ().TrimEnd ();
	}

	static void Describe (GameObject go, int depth, System.Text.StringBuilder text)
	{
		if (!go.activeSelf)
			return;
		string label = go.GetComponent<UILabel> ()?.text ?? go.GetComponent<UnityEngine.UI.Text> ()?.text;
		text.AppendLine (new string (' ', depth * 2) + go.name + (!string.IsNullOrEmpty (label) ? " \"" + label + "\"" : ""));
		foreach (Transform child in go.transform)
			Describe (child.gameObject, depth + 1, text);
	}
}
