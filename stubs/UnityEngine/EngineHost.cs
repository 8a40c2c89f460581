// The host side of the Unity stand-in (not Unity API): settings, scene registry, frame stepping and test hooks.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Folder of the PlayerPrefs file.</summary>
		public static string PrefsFolder = Path.Combine (Path.GetTempPath (), "engine-playerprefs");
		/// <summary>Assets/Resources; null: found by walking up from the program and the current directory.</summary>
		public static string ResourcesFolder;
		/// <summary>Where Debug.Log and print lines go.</summary>
		public static Action<string> Log = Console.WriteLine;
		/// <summary>Seconds of one frame (unscaled).</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>Length of a null serialized array or list, by "ScriptType.fieldName".</summary>
		public static Dictionary<string, int> ArrayLengths = new Dictionary<string, int> ();
		/// <summary>Serialized fields, by "ScriptType.fieldName", that the scene leaves empty: the fill does not touch them.</summary>
		public static HashSet<string> KeepNull = new HashSet<string> ();
		/// <summary>Length of a null serialized array of assets (AudioClip[], Texture2D[], ...) not in ArrayLengths.</summary>
		public static int DefaultArrayLength = 30;
		/// <summary>Length of a null serialized array of GameObjects or components not in ArrayLengths.</summary>
		public static int DefaultObjectArrayLength = 2;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;
		/// <summary>The last URL given to Application.OpenURL.</summary>
		public static string LastOpenedUrl;

		public static void RegisterScene (string name, int index, Action build)
		{
			Runtime.scenes [name] = new KeyValuePair<int, Action> (index, build);
		}

		/// <summary>Loads a registered scene at once: the old scene goes (DontDestroyOnLoad roots stay), the builder runs,
		/// serialized fields are filled, then Awake/OnEnable, then OnLevelWasLoaded.</summary>
		public static void LoadScene (string name) { Runtime.LoadScene (name); }

		/// <summary>Scene roots, active or not, DontDestroyOnLoad ones included.</summary>
		public static IEnumerable<GameObject> Roots => Runtime.roots.ToArray ();

		/// <summary>One frame: Start, Update, coroutines, Invokes, LateUpdate, destroys, a due scene load, then time moves on.</summary>
		public static void Frame () { Runtime.Frame (); }

		public static void Run (float seconds)
		{
			for (int n = (int)Math.Ceiling (seconds / FrameTime - 1e-3); n > 0 && !QuitRequested; n--)
				Runtime.Frame ();
		}

		/// <summary>The key reads as pressed (GetKeyDown) during the next frame.</summary>
		public static void PressKey (KeyCode key) { Input.Press (key); }

		public static void SetFocus (bool focus) { Runtime.SendToAll ("OnApplicationFocus", focus); }

		/// <summary>Destroys every object and clears time, keys, the prefab cache and the loaded scene; settings and the scene registry stay.</summary>
		public static void Reset ()
		{
			Runtime.Reset ();
			Resources.Reset ();
			Time.Reset ();
			Input.Reset ();
			PlayerPrefs.Reset ();
			Random.InitState (1);
			Application.loadedLevelName = null;
			QuitRequested = false;
			LastOpenedUrl = null;
		}
	}
}
