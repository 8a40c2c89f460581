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
	}

	static void BuildMainMenu ()
	{
		Common ();
		Root ("GameLogo");
		GameObject menu = Root ("ScriptHandler");
		menu.AddComponent<ScriptHandler> ();
		GameObject splash = Root ("SplashPage");
		splash.AddComponent<SplashPage> ();
		splash.AddComponent<GUIModel> ();
		foreach (System.Type page in new [] { typeof(AboutPage), typeof(IntructionsPage), typeof(CTLevelSelectionPage), typeof(SuperOverLevelInfo), typeof(MetroSnapMenu) })
			Root (page.Name).AddComponent (page);
		// The Unity UI menu: its buttons under LandingScreen, the group-play panels hidden.
		GameObject ui = Root ("MainMenuScript"), landing = new GameObject ("LandingScreen");
		landing.transform.SetParent (ui.transform, false);
		foreach (string name in new [] { "1_Missions", "2_Endless", "3_GroupPlay", "ChooseRoomType", "ChooseOvers", "ChoosePrivateRoomType", "WaitForPlayers" }) {
			GameObject go = new GameObject (name);
			go.transform.SetParent (char.IsDigit (name [0]) ? landing.transform : ui.transform, false);
			go.SetActive (char.IsDigit (name [0]));
		}
		GameObject mission = new GameObject ("Mission");
		mission.transform.SetParent (ui.transform, false);
		mission.AddComponent<MissionsPrefab> ();
		ui.AddComponent<MainMenuScript> ();
		ui.AddComponent<MissionsModeScript> ();
		ui.AddComponent<EndlessModeScript> ();
		ui.AddComponent<GroupPlayModeScript> ();
	}

	static void BuildGround ()
	{
		Common ();
		Root ("BowlingSpot").AddComponent<BowlingSpot> ();
		Root ("GameModel").AddComponent<GameModel> ();
		Root ("GroundController").AddComponent<GroundController> ();
	}
}
