using UnityEngine;

/// <summary>
/// The scenes, as Unity's scene files would hold them: each builder creates the root objects that
/// the scripts find by name and adds the scene's scripts. The engine fills the other serialized
/// fields (DESIGN.md) before Awake.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		EngineHost.RegisterScene ("Preloader", 0, BuildPreloader);
		EngineHost.RegisterScene ("MainMenu", 1, BuildMainMenu);
		EngineHost.RegisterScene ("Ground", 2, BuildGround);
	}

	static GameObject Root (string name)
	{
		return new GameObject (name);
	}

	static void Common ()
	{
		Root ("MainCamera").AddComponent<Camera> ();
		Root ("UI Root");
	}

	static void BuildPreloader ()
	{
		Common ();
		GameObject bar = Root ("ProgressBar");
		GameObject preloader = Root ("Preloader");
		PreloaderScript script = preloader.AddComponent<PreloaderScript> ();
		script.DefaultTeamList = Resources.Load<TextAsset> ("DefaultTeamList");
		script.ProgressBar = bar.AddComponent<UIProgressBar> ();
		GameObject services = Root ("DoNotDestroyOnLoad");
		services.AddComponent<PlayerPrefsManager> ();
		services.AddComponent<PHPManager> ();
		services.AddComponent<UnityPHPConnector> ();
		services.AddComponent<ServerSettings> ();
		services.AddComponent<NetworkManager> ();
		services.AddComponent<SoundManager> ();
		services.AddComponent<SoundController> ();
		services.AddComponent<WatchVideoScript> ();
		services.AddComponent<MoPubAndEventListener> ();
		services.AddComponent<GoogleMobileAnalytics> ();
		services.AddComponent<ShareScript> ();
		services.AddComponent<LocalNotificationScript> ();
	}

	static void BuildMainMenu ()
	{
		Common ();
		Root ("GameLogo");
		GameObject menu = Root ("ScriptHandler");
		menu.AddComponent<ScriptHandler> ();
		MenuParts (menu);
	}

	/// <summary>The menu's small parts: resolution events, background, language list, emoticons panel, a show button.</summary>
	static void MenuParts (GameObject menu)
	{
		menu.AddComponent<ResolutionEventScript> ();
		menu.AddComponent<BgScreen> ();
		Root ("Language").AddComponent<LanguageSelection> ();
		GameObject emoticons = Root ("Emoticons"), posi = new GameObject ("posi"), close = new GameObject ("closeBtn");
		posi.transform.parent = close.transform.parent = emoticons.transform;
		close.SetActive (false);
		posi.AddComponent<TweenPosition> ().onFinished.Add (new EventDelegate (emoticons.AddComponent<Emoticons> (), "TweenCompleted"));
		GameObject show = Root ("ShowButton"), target = new GameObject ("target");
		target.transform.parent = show.transform;
		target.SetActive (false);
		show.AddComponent<UIButtonActivate> ();
	}

	static void BuildGround ()
	{
		Common ();
		Root ("BowlingSpot").AddComponent<BowlingSpot> ();
		Root ("GameModel").AddComponent<GameModel> ();
		Root ("GroundController").AddComponent<GroundController> ();
	}
}
