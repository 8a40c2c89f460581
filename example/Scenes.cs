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
		Root ("ServerManager").AddComponent<ServerManager> ();
		GameObject menu = Root ("ScriptHandler");
		// Popups start hidden, and so do the pages (the second name of a path: their scripts sit on the first).
		foreach (string path in ("loadingScreen noInternetPopup noPlayersFoundPopup roomNotFoundError gameAbandonedPopup noCoinsPopup duplicatePlayerPopup serverDisconnectedPopup disableOnlineSyncPopup disableOnlineSyncFailed infoPopUp leaguePopUp signInWarningPopUp serverMaintenancePopup gameUpdatePopup gameExitPopup EarnFreeCoinsPopup "
			+ "mainMenu/mainMenuUi/coinsLabel missionsMode/missionsUi/list multiplayerMode/multiplayerUi multiplayerMode/lobby Leaderboard/leaderboardUi/list Leaderboard/leaderboardUi/myRow").Split (' ')) {
			string[] names = path.Split ('/');
			Transform parent = menu.transform;
			for (int i = 0; i < names.Length; i++) {
				Transform child = parent.Find (names [i]) ?? new GameObject (names [i]).transform;
				child.SetParent (parent, false);
				child.gameObject.SetActive (i != System.Math.Min (1, names.Length - 1));
				parent = child;
			}
		}
		menu.transform.Find ("Leaderboard").gameObject.AddComponent<LeaderboardScript> ();
		// The pages opened from the prefabs are set when they open.
		foreach (string field in new[] { "settingScript", "aboutScript", "helpScript", "randRScript", "storeScript" })
			EngineHost.KeepNull.Add ("ScriptHandler." + field);
		EngineHost.ArrayLengths ["Store.Product_Costs"] = EngineHost.ArrayLengths ["Store.Product_Title"] = 3;
		ScriptHandler script = menu.AddComponent<ScriptHandler> ();
		script.UiRoot = GameObject.Find ("UI Root");
		foreach (string page in new[] { "Settings", "About", "Store", "Help", "RateReview", "OnlineSyncing" })
			typeof(ScriptHandler).GetField (page + "Prefab").SetValue (script, Resources.Load<GameObject> ("Menu/" + page));
	}

	static void BuildGround ()
	{
		Common ();
		Root ("BowlingSpot").AddComponent<BowlingSpot> ();
		Root ("GameModel").AddComponent<GameModel> ();
		Root ("GroundController").AddComponent<GroundController> ();
	}
}
