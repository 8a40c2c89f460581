/*
 * Exercises the splash menu pages and their helpers by calling handlers by name through Host. Call
 * steps the engine one frame after each handler. Menu starts the host and runs three seconds.
 * Label reads a UILabel by scene path, At reads a named object's local position, and Count counts
 * root objects with an exact name. Count is how the tests tell whether a page was created once,
 * duplicated or destroyed. Help and Play wrap a show-then-dismiss round, so one test can read
 * several texts in a row. Many checks compare a page's position with CONTROLLER.HIDEPOS to see
 * that it was moved out of view.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SplashTests : Fresh
{
	void Menu ()
	{
		Host.Start (Folder);
		EngineHost.Run (3);
	}

	static void Call (string target, params string[] args)
	{
		Host.Call (target, args);
		EngineHost.Frame ();
	}

	static string Label (string path) => GameObject.Find (path).GetComponent<UILabel> ().text;

	static Vector3 At (string name) => Host.Find (name).transform.localPosition;

	static int Count (string name) => EngineHost.Roots.Count (r => r.name == name);

	[Fact]
	public void ModesOpenTheInstructionsTheResumePromptOrGround ()
	{
		Menu ();
		CONTROLLER.gameMode = "superover";
		// The name is saved under the superover key, then changed in memory. Selecting mode 0
		// reloads the saved list, restores the name, resets totalWickets from 1 to 10 and opens
		// the instructions.
		CONTROLLER.TeamList [0].PlayerList [0].PlayerName = "Saved Name";
		SavePlayerPrefs.SetTeamList ();
		CONTROLLER.TeamList [0].PlayerList [0].PlayerName = "Other";
		CONTROLLER.gameMode = "";
		CONTROLLER.totalWickets = 1;
		Call ("SplashPage.ModeSelected", "0");
		Assert.Equal ("superover", CONTROLLER.gameMode);
		Assert.Equal ("Saved Name", CONTROLLER.TeamList [0].PlayerList [0].PlayerName);
		Assert.Equal (10, CONTROLLER.totalWickets);
		Assert.Equal ("instructionpage", CONTROLLER.CurrentPage);
		Assert.StartsWith ("Super Over mode consists of one over", Label ("UIText/Label"));
		Assert.Equal (CONTROLLER.HIDEPOS, At ("SplashPage"));

		// A stored ChaseTargetDetail makes mode 2 ask to resume, with the yes and no buttons moved
		// to z -10.
		PlayerPrefs.SetString ("ChaseTargetDetail", "1");
		Call ("SplashPage.ModeSelected", "2");
		Assert.Equal ("chasetarget", CONTROLLER.gameMode);
		Assert.Equal ("Do you want to continue the last chase?", Label ("DisplayMsg/Label"));
		Assert.Equal (new [] { -10f, -10f }, new [] { At ("YesButton").z, At ("NoButton").z });

		// Mode 1 skips the instructions, and Ground is loaded one frame later.
		Call ("SplashPage.ModeSelected", "1");
		Assert.Equal ("endlessmode", CONTROLLER.gameMode);
		EngineHost.Frame ();
		Assert.Equal ("Ground", Application.loadedLevelName);
	}

	/// <summary>
	/// UIText is destroyed, and the frame run after HideMe completes the destroy, so the next Help
	/// reads a fresh label rather than the previous mode's.
	/// </summary>
	string Help (string mode)
	{
		CONTROLLER.gameMode = mode;
		Call ("SplashPage.ShowInstructionPage");
		string text = Label ("UIText/Label");
		Object.Destroy (GameObject.Find ("UIText"));
		Call ("ModeInstructionPage.HideMe");
		return text;
	}

	[Fact]
	public void InstructionsGiveEachModesPointsAndNothingForAnother ()
	{
		Menu ();
		// Each mode's text lists its own scoring. Endless mode has no instructions, so its label
		// is empty.
		Assert.Contains ("1. For every four : 4 points.\n2. For every six : 6 points.\n3. For losing a wicket : -5 points.", Help ("slogover"));
		Assert.Contains ("5. For each single and double, 1 and 2 points respectively.", Help ("chasetarget"));
		Assert.Equal ("", Help ("endlessmode"));
	}

	/// <summary>
	/// Tries to start the match and returns the refusal message. The message is closed and a frame
	/// run, so the next attempt starts from the team page.
	/// </summary>
	string Play ()
	{
		Call ("TeamManagement.LoadNextScene");
		string text = Label ("DisplayMsg/Label");
		GameObject.Find ("DisplayMsg").GetComponent<DisplayMsg> ().HideMe ();
		EngineHost.Frame ();
		return text;
	}

	[Fact]
	public void TeamPageListsTheSquadAndPlaysOnlyWithEleven ()
	{
		Menu ();
		Call ("SplashPage.ModeSelected", "0");
		Call ("ModeInstructionPage.ShowTeamManagementPage");
		Assert.Equal ("teammanagementpage", CONTROLLER.CurrentPage);
		CONTROLLER.PlayerInfo[] squad = CONTROLLER.TeamList [0].PlayerList;
		// The page's labels are the squad's player names, in squad order.
		Assert.Equal (squad.Select (p => p.PlayerName), Host.Find ("TeamManagement").GetComponentsInChildren<UILabel> ().Select (l => l.text));

		// Ten default players is too few and twelve too many. Both refuse the match with their own
		// message and save nothing under superoverteamlist.
		squad [10].DefaultPlayer = "0";
		Assert.Equal ("You should select 11 players to play this match.", Play ());
		squad [10].DefaultPlayer = "1";
		CONTROLLER.TeamList [0].PlayerList = squad.Append (new CONTROLLER.PlayerInfo { DefaultPlayer = "1" }).ToArray ();
		Assert.Equal ("You can select only 11 players to play this match.", Play ());
		CONTROLLER.TeamList [0].PlayerList = squad;
		Assert.False (PlayerPrefs.HasKey ("superoverteamlist"));

		// Going back destroys the team page and returns to the instructions.
		Call ("TeamManagement.GoToPreviousPage");
		Assert.Equal ("instructionpage", CONTROLLER.CurrentPage);
		Assert.Equal (0, Count ("TeamManagement"));

		Call ("ModeInstructionPage.ShowTeamManagementPage");
		// With exactly eleven players, a single Preloader appears and the list is saved under the
		// mode key. Ground is loaded after 1.2 seconds.
		Call ("TeamManagement.LoadNextScene");
		Assert.Equal (1, Count ("Preloader"));
		Assert.Contains ("Arjun Rao", PlayerPrefs.GetString ("superoverteamlist"));
		EngineHost.Run (1.2f);
		Assert.Equal ("Ground", Application.loadedLevelName);
	}

	[Fact]
	public void SplashButtonsOpenTheirPages ()
	{
		Menu ();
		// The platform is standalone only while the page opens, which gives the keyboard layout.
		// Each SwapControls then replaces the page with a 13_Controls root, alternating between
		// touch and keyboard.
		CONTROLLER.TargetPlatform = "standalone";
		Call ("SplashPage.ShowControlsPage");
		CONTROLLER.TargetPlatform = "android";
		Assert.NotNull (GameObject.Find ("Controls/KeyboardControls"));
		Call ("ControlPage.SwapControls");
		Assert.NotNull (GameObject.Find ("13_Controls/TouchControls"));
		Assert.Equal (0, Count ("Controls"));
		Call ("ControlPage.SwapControls");
		Assert.NotNull (GameObject.Find ("13_Controls/KeyboardControls"));
		Call ("ControlPage.BackToMainMenu");
		Assert.Equal ("splashpage", CONTROLLER.CurrentPage);
		Call ("SplashPage.ShowControlsPage");
		Assert.NotNull (GameObject.Find ("Controls/TouchControls"));
		Call ("ControlPage.SwapControls");
		Assert.NotNull (GameObject.Find ("13_Controls/KeyboardControls"));
		Call ("ControlPage.BackToMainMenu");

		Call ("SplashPage.ShowSettingsPage");
		Assert.Equal ("settingspage", CONTROLLER.CurrentPage);
		Call ("SettingsPage.BackToSplashPage");
		Assert.Equal ("splashpage", CONTROLLER.CurrentPage);
		Assert.Equal (0, Count ("Settings"));

		// ClearUserDetails stores LoginStatus 0 and deletes the saved login details. The GetInt
		// default of 1 makes a missing key fail the check.
		PlayerPrefs.SetString ("UserLoginDetails", "5|Asha");
		CONTROLLER.LoginStatus = 1;
		Call ("SplashPage.ClearUserDetails");
		Assert.Equal (0, PlayerPrefs.GetInt ("LoginStatus", 1));
		Assert.False (PlayerPrefs.HasKey ("UserLoginDetails"));
		Call ("SplashPage.ShowLoginPage");
		Assert.Equal (1, Count ("LoginPage"));
		Call ("SplashPage.OpenFbLikePage");
		Assert.Equal ("https://facebook.com/examplecricketgame", EngineHost.LastOpenedUrl);

		// Showing the CT main screen twice still leaves one CTMenuScreen, with the level page at
		// HIDEPOS.
		Call ("SplashPage.ShowCTMainScreen");
		Call ("SplashPage.ShowCTMainScreen");
		Assert.Equal (1, Count ("CTMenuScreen"));
		Assert.Equal (CONTROLLER.HIDEPOS, At ("CTLevelSelectionPage"));

		// PurchaseGame opens one InAppPage and hides the splash page, and isFreeVersion stays
		// true.
		Call ("SplashPage.PurchaseGame");
		Assert.Equal (1, Count ("InAppPage"));
		Assert.Equal (CONTROLLER.HIDEPOS, At ("SplashPage"));
		Assert.True (CONTROLLER.isFreeVersion);

		// Host.Call runs without Call's extra frame, so the page and ad flag are checked at once.
		// The half second after that fills the leaderboard rows.
		Host.Call ("SplashPage.ShowLeaderBoard");
		Assert.Equal ("lbpreloadpage", CONTROLLER.CurrentPage);
		Assert.False (CONTROLLER.CanShowAd);
		EngineHost.Run (0.5f);
		Assert.Equal ("", Label ("LeaderBoard/LBDetail 10/Points")); // no row of the player's own when not logged in
	}

	[Fact]
	public void SettingsInTheMatchGoBackToThePauseMenu ()
	{
		Menu ();
		Call ("SplashPage.ModeSelected", "1");
		EngineHost.Run (1);
		// Both prefabs are created by hand. Going back from settings in the match pauses the game,
		// shows pauseContainer and destroys both clones.
		Object.Instantiate (Resources.Load ("Prefabs/InGameBG"));
		Object.Instantiate (Resources.Load ("Prefabs/Settings"));
		Call ("SettingsPage.BackToSplashPage");
		Assert.Equal ("gamepausepage", CONTROLLER.CurrentPage);
		Assert.True (GameModel.isGamePaused && Host.Find ("pauseContainer").activeSelf);
		Assert.Equal (0, Count ("Settings(Clone)") + Count ("InGameBG(Clone)"));
	}

	[Fact]
	public void ShowMeGivesTheUpdateNoticeOnceAndGoesOnToTheTeam ()
	{
		Menu ();
		// With the update flag set, calling ShowMe twice still gives one DisplayMsg, with splash
		// at z -0.01.
		CONTROLLER.isupdatePopup = true;
		Call ("SplashPage.ShowMe");
		Call ("SplashPage.ShowMe");
		Assert.Equal (1, Count ("DisplayMsg"));
		Assert.Contains ("Squad had been changed", Label ("DisplayMsg/Label"));
		Assert.Equal (new Vector3 (0, 0, -0.01f), At ("SplashPage"));

		// With tempCurrentPage set to CTMenuScreen, ShowMe opens the team page and hides splash.
		// Calling it again opens no second team page.
		CONTROLLER.tempCurrentPage = "CTMenuScreen";
		Call ("SplashPage.ShowMe");
		Assert.Equal (1, Count ("TeamManagement"));
		Assert.Equal (CONTROLLER.HIDEPOS, At ("SplashPage"));
		Call ("SplashPage.ShowMe");
		Assert.Equal (1, Count ("TeamManagement"));
	}

	[Fact]
	public void SmallPagesMoveCloseAndSave ()
	{
		Menu ();
		// About comes to z -0.01 and moves GameLogo to z -10. Hiding returns About to HIDEPOS and
		// the logo to 0.5.
		Call ("AboutPage.ShowMe");
		Assert.Equal ("aboutpage", CONTROLLER.CurrentPage);
		Assert.Equal (new Vector3 (0, 0, -0.01f), At ("AboutPage"));
		Assert.Equal (-10f, At ("GameLogo").z);
		Call ("AboutPage.HideMe");
		Assert.Equal (CONTROLLER.HIDEPOS, At ("AboutPage"));
		Assert.Equal (0.5f, At ("GameLogo").z);

		Call ("IntructionsPage.BackToHelp");
		Assert.Equal (0, Count ("IntructionsPage"));
		Assert.Equal (1, Count ("12_Help"));
		Call ("SuperOverLevelInfo.DestroyMe");
		Assert.Equal (0, Count ("SuperOverLevelInfo"));

		// The retry popup shows the text it is given. Both popups are destroyed by their HideMe
		// calls.
		Call ("UnityPHPConnector.ShowRetryPopup", "Try again");
		Assert.Equal ("Try again", Label ("RetryPopup/Label"));
		Call ("RetryPopup.HideMe");
		Call ("UnityPHPConnector.ShowInGameBg");
		// canPressBackBtn is set to true so the check below shows that InGameBg.HideMe clears it.
		CONTROLLER.canPressBackBtn = true;
		Call ("InGameBg.HideMe");
		Assert.Equal (0, Count ("RetryPopup") + Count ("InGameBg"));
		Assert.False (CONTROLLER.canPressBackBtn);

		CONTROLLER.CurrentLevelCompleted = 3;
		// Level 3 is stored as the text "3|".
		SavePlayerPrefs.SetSuperOverLevelDetails ();
		Assert.Equal ("3|", PlayerPrefs.GetString ("SuperOverLevelDetail"));

		// With canShowSnapBlocker on, a screen height of 2000 held for 0.1 seconds creates exactly
		// one Snap Blocker. The height is then set back to 720.
		MetroSnapMenu.canShowSnapBlocker = true;
		Screen.height = 2000;
		EngineHost.Run (0.1f);
		Screen.height = 720;
		Assert.Equal (1, Count ("Snap Blocker(Clone)"));
	}

	[Fact]
	public void GuiModelOpensThePlatformsAddressSavesTheMuteAndOpensTheTeam ()
	{
		Menu ();
		// OpenLink opens a fixed store address. OpenBWLink opens BWIOSLink when the platform is
		// ios, and the platform is reset to android afterwards.
		Call ("GUIModel.OpenLink");
		Assert.Equal ("https://store.example/apps/cricket", EngineHost.LastOpenedUrl);
		CONTROLLER.TargetPlatform = "ios";
		Call ("GUIModel.OpenBWLink");
		CONTROLLER.TargetPlatform = "android";
		Assert.Equal (CONTROLLER.BWIOSLink, EngineHost.LastOpenedUrl);

		// Mute is reset in memory after MuteSound, so the whole Settings value compared below
		// comes from storage.
		CONTROLLER.isMuted = "1";
		Call ("GUIModel.MuteSound");
		CONTROLLER.isMuted = "0";
		Assert.Equal ("1|1|1|1|english", PlayerPrefs.GetString ("Settings"));
		Call ("GUIModel.ShowTeamManagementPage");
		Assert.Equal ("teammanagementpage", CONTROLLER.CurrentPage);
	}

	[Fact]
	public void UnityUiMenuOpensGroupPlayAndGroundAndRefusesAWrongButton ()
	{
		Menu ();
		GameObject landing = Host.Find ("LandingScreen");
		// A name unlike the numbered menu names fails with a FormatException, which the reflective
		// call wraps in TargetInvocationException.
		var wrong = Assert.Throws<TargetInvocationException> (() => Host.Call ("MainMenuScript.MenuButtonEvent", "LandingScreen"));
		Assert.IsType<System.FormatException> (wrong.InnerException);
		// ShowMe with "Chooseovers" before group play is open leaves the landing screen up and
		// ChooseOvers hidden.
		Call ("GroupPlayModeScript.ShowMe", "Chooseovers");
		Assert.True (landing.activeSelf);
		Assert.False (Host.Find ("ChooseOvers").activeSelf);

		Call ("MainMenuScript.MenuButtonEvent", "3_GroupPlay");
		Assert.False (landing.activeSelf);
		Assert.True (Host.Find ("ChooseRoomType").activeSelf);
		foreach (string page in new [] { "chooseovers", "chooseprivateroomtype", "waitforplayers" })
			Call ("GroupPlayModeScript.ShowMe", page);
		Assert.All (new [] { "ChooseOvers", "ChoosePrivateRoomType", "WaitForPlayers" }, name => Assert.True (Host.Find (name).activeSelf));

		MissionsPrefab mission = Host.Find ("Mission").GetComponent<MissionsPrefab> ();
		// The id label is prefixed with M. Locked shows red, unlocked white, and a state given 3
		// as its second argument shows green.
		mission.SetMissionDetails ("3", "Fours", "locked");
		Assert.Equal ("M3", mission.MissionId.text);
		Assert.Equal (Color.red, mission.MissionStateColor.color);
		mission.SetMissionState ("unlocked");
		Assert.Equal (Color.white, mission.MissionStateColor.color);
		mission.SetMissionState ("", 3);
		Assert.Equal (Color.green, mission.MissionStateColor.color);

		Assert.False (Host.Find ("loadingScreen").activeSelf);
		// Endless sets the mode, shows loadingScreen and loads Ground a frame later. Missions,
		// once back on MainMenu, loads Ground in superover mode.
		Call ("MainMenuScript.MenuButtonEvent", "2_Endless");
		Assert.Equal ("endlessmode", CONTROLLER.gameMode);
		Assert.True (Host.Find ("loadingScreen").activeSelf);
		EngineHost.Frame ();
		Assert.Equal ("Ground", Application.loadedLevelName);
		EngineHost.LoadScene ("MainMenu");
		EngineHost.Frame ();
		Call ("MainMenuScript.MenuButtonEvent", "1_Missions");
		EngineHost.Frame ();
		Assert.Equal ("superover", CONTROLLER.gameMode);
		Assert.Equal ("Ground", Application.loadedLevelName);
	}
}
