// Stand-in for UnityEngine.Application (plain, working): scene loading through the host's registry, OpenURL and Quit logged.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor => false;

		/// <summary>Loads the scene at the end of this frame.</summary>
		public static void LoadLevel (string name) { Runtime.RequestLoad (name, false); }

		/// <summary>Loads the scene at the end of the next frame; the operation is done then.</summary>
		public static AsyncOperation LoadLevelAsync (string name) => Runtime.RequestLoad (name, true);

		public static void OpenURL (string url)
		{
			EngineHost.LastOpenedUrl = url;
			Debug.Log ("OpenURL: " + url);
		}

		public static void Quit ()
		{
			EngineHost.QuitRequested = true;
			Debug.Log ("Application.Quit");
		}
	}
}
