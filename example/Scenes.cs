using UnityEngine;

/// <summary>
/// The scenes, as Unity's scene files would hold them: each builder creates the root objects that
/// the scripts find by name and adds the scene's scripts. The engine fills the other serialized
/// fields (stubs/UnityEngine/SerializedFields.cs) before Awake.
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
		services.AddComponent<GettingRegistrationIdByAmazon> ();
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
		foreach (string gender in new[] { "genderMToggle", "genderFToggle" }) // the league popup's toggles, in one group
			Child (menu.transform.Find ("leaguePopUp").gameObject, gender).AddComponent<UIToggle> ().group = 1;
		// The pages opened from the prefabs are set when they open.
		foreach (string field in new[] { "settingScript", "aboutScript", "helpScript", "randRScript", "storeScript" })
			EngineHost.KeepNull.Add ("ScriptHandler." + field);
		EngineHost.KeepNull.Add ("About._mPanel");
		EngineHost.ArrayLengths ["Store.Product_Costs"] = EngineHost.ArrayLengths ["Store.Product_Title"] = 3;
		ScriptHandler script = menu.AddComponent<ScriptHandler> ();
		script.UiRoot = GameObject.Find ("UI Root");
		foreach (string page in new[] { "Settings", "About", "Store", "Help", "RateReview", "OnlineSyncing" })
			typeof(ScriptHandler).GetField (page + "Prefab").SetValue (script, Resources.Load<GameObject> ("Menu/" + page));
		// The store's error popup and purchased mark start hidden; the credits' panel is their scroll view's.
		foreach (string hidden in new[] { "storeErrorPopup", "removeAdsPurchasedObject" })
			script.StorePrefab.transform.Find (hidden).gameObject.SetActive (false);
		About about = script.AboutPrefab.GetComponent<About> ();
		about._mPanel = about.creditsScrollView.GetComponent<UIPanel> ();
		MenuParts (menu);
		GameObject splash = Root ("SplashPage");
		splash.AddComponent<SplashPage> ();
		splash.AddComponent<GUIModel> ();
		foreach (System.Type page in new [] { typeof(AboutPage), typeof(IntructionsPage), typeof(CTLevelSelectionPage), typeof(SuperOverLevelInfo), typeof(MetroSnapMenu) })
			Root (page.Name).AddComponent (page);
		// The Unity UI menu: its buttons under LandingScreen, the group-play panels hidden, a mission item.
		GameObject ui = Tree (Root ("MainMenuScript"), "LandingScreen/1_Missions", "LandingScreen/2_Endless", "LandingScreen/3_GroupPlay", "ChooseRoomType!", "ChooseOvers!", "ChoosePrivateRoomType!", "WaitForPlayers!");
		Child (ui, "Mission").AddComponent<MissionsPrefab> ();
		ui.AddComponent<MainMenuScript> ();
		ui.AddComponent<MissionsModeScript> ();
		ui.AddComponent<EndlessModeScript> ();
		ui.AddComponent<GroupPlayModeScript> ();
	}

	/// <summary>The menu's small parts: resolution events, background, language list, emoticons panel, a show button.</summary>
	static void MenuParts (GameObject menu)
	{
		menu.AddComponent<ResolutionEventScript> ();
		menu.AddComponent<BgScreen> ();
		Root ("Language").AddComponent<LanguageSelection> ();
		GameObject emoticons = Root ("Emoticons");
		Child (emoticons, "closeBtn").SetActive (false);
		Child (emoticons, "posi").AddComponent<TweenPosition> ().onFinished.Add (new EventDelegate (emoticons.AddComponent<Emoticons> (), "TweenCompleted"));
		GameObject show = Root ("ShowButton");
		Child (show, "target").SetActive (false);
		show.AddComponent<UIButtonActivate> ();
	}

	/// <summary>The match's small parts: a camera turning to the ball, a shadow following it, the hit effect prefab (gone after 5 s).</summary>
	static void GroundParts (Transform ball)
	{
		At (Root ("BallCamera"), 20f, 5f, 0f).AddComponent<CustomSmoothLookAt> ().target = ball;
		Root ("BallShadow").AddComponent<FollowTransform> ().targetTransform = ball;
		GameObject.Find ("GroundController").GetComponent<GroundController> ().BallHitEffect = (Resources.Load ("Prefabs/BallHitEffect") as GameObject).transform;
	}

	/// <summary>
	/// The pitch runs along z through the ground's centre (the origin): the bowler runs in from -z and lets the ball
	/// go near z -9.6, the batsman's stumps stand at z 10.06, the keeper behind them.
	/// </summary>
	static void BuildGround ()
	{
		Common ();
		GameObject.Find ("MainCamera").AddComponent<CameraSystem> ();
		GameObject spot = Root ("BowlingSpot");
		spot.AddComponent<Renderer> ();
		spot.AddComponent<BowlingSpot> ();
		Root ("GameModel").AddComponent<GameModel> ();
		foreach (string marker in new [] { "GroundCenterPoint", "BallTimingFirstBounce", "BallCatchingSpot", "Fielder10FocusGObjToCollectTheBall" })
			Root (marker);
		At (Root ("BallTimingOrigin"), 0f, 0f, 7.5f);
		At (Root ("OutOfPitch"), 0f, 0f, 11f);
		At (Root ("BowlerFastInit"), -0.5f, 0f, -34.3f);
		GameObject ball = Root ("Ball");
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<TrailRenderer> ();
		GameObject batsman = Player ("Batsman", 0.3f, 8.9f);
		batsman.AddComponent<AnimationController> ();
		Child (batsman, "BatCollider");
		At (Child (Player ("Bowler", -0.5f, -34.3f), "BowlerBall"), 0.3f, 2.2f, 0.5f).AddComponent<Renderer> ();
		Player ("Runner", 1f, -8.8f);
		Player ("WicketKeeper", 0f, 13f);
		Player ("Fielder10", 2f, -12f);
		for (int i = 1; i < 10; i++)
			Player ("Fielder" + i, 30f * Mathf.Cos (i * 0.7f), 30f * Mathf.Sin (i * 0.7f));
		Child (Player ("Stump1", 0f, 10.06f), "Stump1Collider");
		GameObject ground = Root ("GroundController");
		foreach (string part in new [] { "wicketKeeperBody", "wicketKeeperCap", "wicketKeeperKneePad", "leftSwipe" })
			Child (ground, part).AddComponent<Renderer> ();
		ground.transform.Find ("leftSwipe").gameObject.AddComponent<WeaponTrail> ();
		ground.AddComponent<GroundController> ();
		Root ("Scoreboard").AddComponent<Scoreboard> ();
		Root ("PreviewScreen").AddComponent<PreviewScreen> ();
		GameObject six = Root ("SixDistance");
		Child (six, "sixDistanceUi").SetActive (false);
		six.AddComponent<SixDistanceScript> ();
		Root ("AnimationScreen").AddComponent<AnimationScreen> ();
		// The score animation ends with NumberScale (runs) or TPosition (out); each hands back to ResetAnimation.
		GameObject score = Root ("ScoreAnimation");
		ScoreAnimation scoreAnimation = score.AddComponent<ScoreAnimation> ();
		Child (score, "ScoreObject").SetActive (false);
		Child (score, "WicketObject").SetActive (false);
		Child (score, "NumberScale").AddComponent<TweenScale> ().onFinished.Add (new EventDelegate (scoreAnimation, "ResetAnimation"));
		Child (score, "TPosition").AddComponent<TweenPosition> ().onFinished.Add (new EventDelegate (scoreAnimation, "ResetAnimation"));
		GameObject gameOver = Root ("GameOver");
		Child (gameOver, "uiCharacter 0").AddComponent<Animation> ();
		Child (gameOver, "uiCharacter 1").AddComponent<Animation> ();
		gameOver.AddComponent<GameOverScreen> ();
		Root ("Missions").AddComponent<Missions> ();
		GroundParts (ball.transform);
		// The match screens: panels start hidden ('!'), the labels inside them named after their fields.
		Tree (gameOver, "uiCharacter 0!", "uiCharacter 1!", "uiCharacterCam!", "bgIMG!", "continueScreen!/SpendCoinsBtn/CoinsSpendLabel", "continueScreen/NoSpendCoinsBtn/NoCoinsSpendLabel",
			"continueScreen/WatchVideoBtn", "continueScreen/NoWatchVideosBtn", "endlessGOScreen!/score", "endlessGOScreen/personalBest", "endlessGOScreen/coinsEarned", "endlessGOScreen/blackBG!",
			"endlessGOScreen/highScoreAnim!/newHSTxt", "missionGOScreen!/missionGOScreen_Defeat!", "missionGOScreen/missionGOScreen_Victory!/statusTxt_0!/coinsForMission",
			"missionGOScreen/missionGOScreen_Victory/statusTxt_2!/coinsAqBefore", "missionGOScreen/missionGOScreen_Victory/nextMissionBtn", "missionGOScreen/missionGOScreen_Victory/starSprite", "missionGOScreen/missionGOScreen_Victory/missionsBtnTable",
			"missionGOScreen/missionGOScreen_Victory/retryAnchor");
		gameOver.GetComponent<GameOverScreen> ().storeObject = Resources.Load<GameObject> ("Menu/Store");
		Tree (Root ("GamePauseScreen"), "bgIMG!", "confirmationPopUp!/confirmationTxt", "pauseContainer!/endless!/_HighScore", "pauseContainer/endless/_RunsScored", "pauseContainer/endless/_BallsFaced",
			"pauseContainer/missions!/_missionTitle", "pauseContainer/missions/_missionDesc", "pauseContainer/missions/_targetTxt", "pauseContainer/missions/_starsTxt").AddComponent<GamePauseScreen> ();
		Tree (Root ("Countdown"), "countLabel!").AddComponent<Countdown> ();
		Tree (Root ("GroundScriptHandler"), "loadingScreen!").AddComponent<GroundScriptHandler> ();
		Tree (Root ("EndlessModeUiManager"), "LostWicketUi!", "GameOverUi!").AddComponent<EndlessModeUiManager> ();
	}

	static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform, false);
		return child;
	}

	static GameObject At (GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static GameObject Player (string name, float x, float z)
	{
		GameObject player = At (Root (name), x, 0f, z);
		player.AddComponent<Animation> ();
		return player;
	}

	/// <summary>Makes each "a/b/c" path of children below go, reusing those made; a part ending in '!' starts hidden.</summary>
	static GameObject Tree (GameObject go, params string[] paths)
	{
		foreach (string path in paths) {
			Transform at = go.transform;
			foreach (string part in path.Split ('/')) {
				at = at.Find (part.TrimEnd ('!')) ?? Child (at.gameObject, part.TrimEnd ('!')).transform;
				at.gameObject.SetActive (at.gameObject.activeSelf && !part.EndsWith ("!"));
			}
		}
		return go;
	}
}
