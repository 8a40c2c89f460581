/*
 * Drives the main menu through a hosted game start and checks which popups, pages, scenes and
 * saved preferences each button or handler call leads to. The helpers wrap the repeated steps.
 * Menu starts the host with a gender already stored. Click and Run advance the engine clock after
 * each call so waits and scene loads can finish. Back sends Escape and then one frame, and SignIn
 * fills the sign-in screen and presses one of its buttons. The tests share static state in
 * ObscuredPrefs, UserProfile, ServerStatus and the test switches on Advertisement,
 * MoPubAndEventListener and ServerManager, and Dispose resets those switches.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Fresh, IDisposable
{
	/// <summary>
	/// Storing selectedGender before the start keeps the gender popup from opening.
	/// FirstStartAsksTheGenderAndStoresTheToggledOne starts without this key and does see
	/// leaguePopUp.
	/// </summary>
	void Menu (string player = "")
	{
		ObscuredPrefs.SetBool ("selectedGender", false);
		Host.Start (Folder);
		EngineHost.Run (3);
		// The name is set after the start. The default empty name leaves the player signed out,
		// which is what SignedOutModesWarnFirst relies on.
		UserProfile.PlayerName = player;
	}

	/// <summary>
	/// The null-conditional and the comparison with true mean that a name matching no object counts
	/// as not shown instead of throwing.
	/// </summary>
	static bool Shown (string name) => Host.Find (name)?.activeInHierarchy == true;

	static void Click (string button)
	{
		Host.Click (button, "ScriptHandler.ButtonClicked");
		// Runs 0.2 s of engine time after the click so the page change has happened before the
		// caller asserts.
		EngineHost.Run (0.2f);
	}

	static void Back ()
	{
		EngineHost.PressKey (KeyCode.Escape);
		// Runs one frame so the update loop reads the Escape press.
		EngineHost.Frame ();
	}

	static void Run (string target, params string[] args)
	{
		Host.Call (target, args);
		EngineHost.Run (0.5f);
	}

	/// <summary>
	/// Unlike Shown, this throws if no object has the name.
	/// </summary>
	static string Text (string name) => Host.Find (name).GetComponent<UILabel> ().text;

	/// <summary>On the sign-in screen: types the fields (name, e-mail, or the passcode) and presses the button.</summary>
	static void SignIn (string button, params string[] fields)
	{
		// Each field is "objectName text" and is sent as a type command. With no fields, only the
		// button is pressed, as in SignIn ("Close") or SignIn ("SendPasscode").
		foreach (string field in fields)
			Host.Run ("type " + field);
		Host.Click (button, "OnlineSyncing.ButtonEvent");
		EngineHost.Run (0.5f);
	}

	[Fact]
	public void FirstStartAsksTheGenderAndStoresTheToggledOne ()
	{
		// Starts without Menu, so no gender is stored yet: the gender popup is up and no page is
		// current.
		Host.Start (Folder);
		EngineHost.Run (3);
		Assert.True (Shown ("leaguePopUp"));
		Assert.Equal ("", CONTROLLER.CurrentPage);

		// Two clicks on the male toggle must still leave false stored. Picking the female toggle
		// later stores true, so hiding the popup saves whichever toggle is on.
		Host.Click ("genderMToggle", null);
		Host.Click ("genderMToggle", null);
		Host.Call ("ScriptHandler.HideLeaguePopUp");
		Assert.False (Shown ("leaguePopUp"));
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.True (ObscuredPrefs.HasKey ("selectedGender"));
		Assert.False (ObscuredPrefs.GetBool ("selectedGender"));
		Host.Call ("ScriptHandler.ShowLeaguePopUp");
		Host.Click ("genderFToggle", null);
		Host.Call ("ScriptHandler.HideLeaguePopUp");
		Assert.True (ObscuredPrefs.GetBool ("selectedGender"));
	}

	[Fact]
	public void MissionsListTheSavedStarsAndEndlessLoadsTheGround ()
	{
		Menu ("Asha");
		PlayerPrefsManager.LoadMissionBlock ();
		// Gives category 0 three stars and its second mission (index 1) three stars, then saves.
		// The first list line then reads "C1 (3 stars): 0 3 0 …", with mission stars in index
		// order.
		MissionClass.mCatDat [0].starsPerCat = MissionClass.mCatDat [0].mRawDat [1].starsPerMission = 3;
		PlayerPrefsManager.SaveMissionBlock ();
		Click ("MissionsMode");
		Assert.Equal ("missionspage", CONTROLLER.CurrentPage);
		Assert.True (Shown ("missionsUi"));
		Assert.False (Shown ("mainMenuUi"));
		Assert.StartsWith ("C1 (3 stars): 0 3 0 ", Text ("list"));
		// Each category sits on its own line, through to C20.
		Assert.Contains ("\nC20 (0 stars): ", Text ("list"));

		Back ();
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.False (Shown ("missionsUi"));
		Assert.True (Shown ("mainMenuUi"));

		Click ("EndlessMode");
		// The extra 0.5 s on top of Click's 0.2 s gives the Ground scene time to load.
		EngineHost.Run (0.5f);
		Assert.Equal ("Ground", Application.loadedLevelName);
		Assert.Equal ("endlessmode", CONTROLLER.gameMode);
	}

	[Fact]
	public void SignedOutModesWarnFirst ()
	{
		// With an empty player name, the mission and endless buttons show signInWarningPopUp first
		// and leave no page current.
		Menu ();
		Click ("MissionsMode");
		Assert.True (Shown ("signInWarningPopUp"));
		Assert.Equal ("", CONTROLLER.CurrentPage);
		Host.Call ("ScriptHandler.ContinueWithoutSigningIn");
		Assert.False (Shown ("signInWarningPopUp"));
		Assert.True (Shown ("missionsUi"));
		Assert.Equal ("missionspage", CONTROLLER.CurrentPage);

		Back ();
		Click ("EndlessMode");
		Assert.True (Shown ("signInWarningPopUp"));
		// Signing in from the warning closes it and opens the OnlineSyncing screen under UI Root,
		// while the page stays empty.
		Host.Call ("ScriptHandler.SignFromWarning");
		EngineHost.Run (0.2f);
		Assert.False (Shown ("signInWarningPopUp"));
		Assert.Equal ("", CONTROLLER.CurrentPage);
		Assert.NotNull (GameObject.Find ("UI Root/OnlineSyncing"));
		// With the sign-in screen still open, EndlessMode goes through the warning again.
		// Continuing without signing in then loads Ground.
		Click ("EndlessMode");
		Host.Call ("ScriptHandler.ContinueWithoutSigningIn");
		EngineHost.Run (0.5f);
		Assert.Equal ("Ground", Application.loadedLevelName);
	}

	[Fact]
	public void SignInScreenSignsUpOrSignsInWithTheMailedPasscode ()
	{
		Menu ();
		Click ("Leaderboard");
		// A second Leaderboard click must not add a second OnlineSyncing screen.
		Click ("Leaderboard");
		Assert.Single (Host.Find ("UI Root").GetComponentsInChildren<OnlineSyncing> ());
		Assert.Equal ("", CONTROLLER.CurrentPage);
		SignIn ("Close");
		Assert.Null (GameObject.Find ("UI Root/OnlineSyncing"));
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);

		// Makes the rewarded ad ready and finished, so EarnCoins grants coins before the player
		// has signed up.
		Advertisement.TestReady = true;
		Advertisement.TestResult = ShowResult.Finished;
		Click ("EarnCoins");
		Host.Call ("ScriptHandler.HideEarnFreeCoins");
		Click ("Multiplayer");
		SignIn ("SignUp", "nameInput Ann", "emailInput ann@x.com");
		Assert.Null (GameObject.Find ("UI Root/OnlineSyncing"));
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.Equal ("Ann", ObscuredPrefs.GetString ("playername"));
		// The 250 coins earned from the video still show on the label, while EarnedCoins is back
		// at 0 after sign-up.
		Assert.Equal (0, UserProfile.EarnedCoins);
		Assert.Equal ("250", Text ("coinsLabel"));

		Click ("Settings");
		// Disabling and re-enabling syncing from Settings reopens the sign-in screen. Signing up
		// again with the same e-mail now leads to the passcode screen.
		Host.Call ("Settings.DisableOnlineSyncing");
		Host.Call ("ScriptHandler.HideDisableOnlineSyncPopup");
		Run ("Settings.EnableOnlineSyncing");
		SignIn ("SignUp", "nameInput Ann", "emailInput ann@x.com");
		Assert.True (Shown ("passcodeUi"));
		Assert.Equal ("THIS E-MAIL IS ALREADY REGISTERED. GET ITS PASSCODE BY MAIL TO SIGN IN.", Text ("statusLabel"));
		SignIn ("SendPasscode");
		Assert.Equal ("THE PASSCODE IS SENT TO ann@x.com.", Text ("statusLabel"));
		// Appending "1" to the mailed passcode makes it wrong: the status reports it and the
		// player stays signed out.
		SignIn ("SignIn", "passcodeInput " + Host.Server.Mailbox ["ann@x.com"] + "1");
		Assert.Equal ("WRONG PASSCODE.", Text ("statusLabel"));
		Assert.Equal ("", UserProfile.PlayerName);
		// The exact mailed passcode signs in and returns to settingspage, where the screen was
		// opened. The player id 1 is that of the only account created.
		SignIn ("SignIn", "passcodeInput " + Host.Server.Mailbox ["ann@x.com"]);
		Assert.Null (GameObject.Find ("UI Root/OnlineSyncing"));
		Assert.Equal ("settingspage", CONTROLLER.CurrentPage);
		Assert.Equal (1, ObscuredPrefs.GetInt ("playerid"));
		Back ();
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
	}

	[Fact]
	public void OnlineModesWaitForTheUpdateAndTheMaintenance ()
	{
		// The true pass puts LatestVersion one above VersionCode without maintenance. The false
		// pass keeps the versions equal with maintenance on.
		foreach (bool update in new[] { true, false }) {
			GameServer.LatestVersion = AppInfo.VersionCode + (update ? 1 : 0);
			GameServer.Maintenance = !update;
			// The server settings are restored in finally so a failing start cannot leave them set
			// for later tests.
			try {
				Menu ("Asha");
			} finally {
				GameServer.LatestVersion = 1;
				GameServer.Maintenance = false;
			}
			// On the update pass the start may already show gameUpdatePopup, which is closed
			// before the buttons are checked.
			if (Shown ("gameUpdatePopup"))
				Host.Call ("ScriptHandler.HideGameUpdatePopup");
			string popup = update ? "GameUpdatePopup" : "ServerMaintenancePopup";
			foreach (string button in new[] { "Multiplayer", "Leaderboard" }) {
				Click (button);
				// The popup object's name is the handler suffix with its first letter lowered, for
				// example "GameUpdatePopup" gives "gameUpdatePopup".
				Assert.True (Shown (char.ToLower (popup [0]) + popup.Substring (1)));
				Assert.Equal ("", CONTROLLER.CurrentPage);
				Host.Call ("ScriptHandler.Hide" + popup);
				Assert.False (Shown ("loadingScreen"));
				Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
			}
			if (update) {
				Click ("Multiplayer");
				// Going to the store also closes the update popup and returns to the main menu.
				Host.Call ("ScriptHandler.ShowStoreGameUpdate");
				Assert.False (Shown ("gameUpdatePopup"));
				Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
			}
		}
	}

	[Fact]
	public void EachPageOpensAndTheBackKeyClosesIt ()
	{
		Menu ();
		// Each tuple gives the button, the object it creates under UI Root and the page it sets.
		// Back must remove that object, not just hide it.
		foreach (var (button, prefab, page) in new[] { ("Store", "Store", "storepage"), ("RateAndShare", "RateReview", "r&spage"), ("About", "About", "aboutpage"), ("Settings", "Settings", "settingspage"), ("Help", "Help", "helppage") }) {
			Click (button);
			Assert.Equal (page, CONTROLLER.CurrentPage);
			Assert.NotNull (GameObject.Find ("UI Root/" + prefab));
			Back ();
			Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
			Assert.Null (GameObject.Find ("UI Root/" + prefab));
		}
		Click ("RateAndShare");
		Host.Call ("RateAndReview.RateNow");
		Assert.Equal ("https://store.example/apps/cricket", EngineHost.LastOpenedUrl);

		Host.Call ("RateAndReview.HideUi");
		// Back on the main menu asks to exit. A second Back cancels the exit, and GameExit then
		// sets QuitRequested.
		Back ();
		Assert.Equal ("exitgame", CONTROLLER.CurrentPage);
		Assert.True (Shown ("gameExitPopup"));
		Back ();
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.False (Shown ("gameExitPopup"));
		Host.Call ("ScriptHandler.GameExit");
		Assert.True (EngineHost.QuitRequested);
	}

	[Fact]
	public void LinksAndRewardedVideos ()
	{
		Menu ();
		// With no in-house ads listed, both banners open fixed store links.
		ServerStatus.InHouseAds.Clear ();
		Click ("fblike");
		Assert.Equal ("https://social.example/cricketgame/", EngineHost.LastOpenedUrl);
		Click ("ADBanner_01");
		Assert.Equal ("https://store.example/apps/carrom", EngineHost.LastOpenedUrl);
		Click ("ADBanner_02");
		Assert.Equal ("https://store.example/apps/cricket", EngineHost.LastOpenedUrl);
		// Once two ads are listed, banners 1 and 2 open the first and second ad's URL, and each
		// click is logged as "CODE,Click_,NAME".
		ServerStatus.InHouseAds.Add (new InHouseAds { CODE = "A1", NAME = "Carrom", URL = "https://ads.example/1" });
		ServerStatus.InHouseAds.Add (new InHouseAds { CODE = "A2", NAME = "Chess", URL = "https://ads.example/2" });
		Click ("ADBanner_01");
		Assert.Equal ("https://ads.example/1", EngineHost.LastOpenedUrl);
		Click ("ADBanner_02");
		Assert.Equal ("https://ads.example/2", EngineHost.LastOpenedUrl);
		Assert.Contains ("A2,Click_,Chess", GoogleMobileAnalytics.Logged);

		Advertisement.TestReady = true;
		Advertisement.TestResult = ShowResult.Finished;
		// When MoPub is ready, EarnCoins plays its rewarded video, counted once, and shows no
		// popup.
		MoPubAndEventListener.RewardedReady = true;
		Click ("EarnCoins");
		Assert.Equal (1, MoPubAndEventListener.Instance.RewardedVideoCount);
		Assert.False (Shown ("EarnFreeCoinsPopup"));
		// When MoPub is not ready, the count stays at 1 and the Advertisement video runs instead,
		// showing the 250-coin popup.
		MoPubAndEventListener.RewardedReady = false;
		Click ("EarnCoins");
		Assert.Equal (1, MoPubAndEventListener.Instance.RewardedVideoCount);
		Assert.Equal ("YOU HAVE EARNED 250 COINS.", Text ("EarnFreeCoinsValue"));
		Assert.Equal ("250", Text ("coinsLabel"));
		Host.Call ("ScriptHandler.HideEarnFreeCoins");
		// After 2.5 s of engine time the EarnFreeCoins object is active.
		EngineHost.Run (2.5f);
		Assert.True (Shown ("EarnFreeCoins"));
	}

	[Fact]
	public void LandingBannersFollowTheAdTypes ()
	{
		Menu ();
		var image = new Texture2D ();
		ServerStatus.InHouseAds.Clear ();
		ServerStatus.InHouseAds.Add (new InHouseAds { CODE = "A1", NAME = "Carrom", IMAGE = image });
		ServerStatus.InHouseAds.Add (new InHouseAds { CODE = "A2", NAME = "Chess", IMAGE = image });
		Func<string, bool> shown = slot => Shown ("LandingPageAdBanner" + slot);

		// With types "0" and "1", slot 1 shows its texture banner and slot 2 its Fb banner. The
		// texture is the ad's IMAGE, and showing it logs "CODE,Imp_,NAME".
		ServerStatus.MainMenuAdType = new[] { "0", "1" };
		Host.Call ("ScriptHandler.ToggleMainMenuAds");
		Assert.Equal (new[] { true, false, false, true }, new[] { shown ("Texture_01"), shown ("Texture_02"), shown ("Fb_01"), shown ("Fb_02") });
		Assert.Same (image, Host.Find ("LandingPageAdBannerTexture_01").GetComponent<UIWidget> ().mainTexture);
		Assert.Contains ("A1,Imp_,Carrom", GoogleMobileAnalytics.Logged);

		// With types "1" and "2", both texture banners show and only Fb_01 does.
		ServerStatus.MainMenuAdType = new[] { "1", "2" };
		Host.Call ("ScriptHandler.ToggleMainMenuAds");
		Assert.Equal (new[] { true, true, true, false }, new[] { shown ("Texture_01"), shown ("Texture_02"), shown ("Fb_01"), shown ("Fb_02") });

		// With ads removed and fetched, only the texture banners show. After clearing the log,
		// exactly one impression per shown texture is logged, in slot order.
		UserProfile.is_ads_removed = ServerSettings.Instance._IsAdFetched = true;
		GoogleMobileAnalytics.Logged.Clear ();
		Host.Call ("ScriptHandler.ToggleMainMenuAds");
		Assert.Equal (new[] { true, true, false, false }, new[] { shown ("Texture_01"), shown ("Texture_02"), shown ("Fb_01"), shown ("Fb_02") });
		Assert.Equal (new[] { "A1,Imp_,Carrom", "A2,Imp_,Chess" }, GoogleMobileAnalytics.Logged);
	}

	[Fact]
	public void StartSyncsTheCoinsAndPushesANewEndlessBest ()
	{
		Menu ();
		Run ("MainMenu.CheckNetworkAndInvokeOnlineSyncing");
		SignIn ("SignUp", "nameInput Ann", "emailInput ann@x.com");
		// These values are saved locally while signed in as Ann. The second Menu call restarts the
		// game with that name.
		UserProfile.EarnedCoins = 300;
		UserProfile.EndlessModeTopScore = 90;
		PlayerPrefsManager.SaveUserProfile ();
		Menu ("Ann");
		// After the restart the label shows the 300 coins and EarnedCoins is 0. The saved best of
		// 90 becomes the online score in both UserProfile and the EndlessOnlineScore key.
		Assert.Equal ("300", Text ("coinsLabel"));
		Assert.Equal (0, UserProfile.EarnedCoins);
		Assert.Equal (90, UserProfile.EndlessModeOnlineScore);
		Assert.Equal (90, ObscuredPrefs.GetInt ("EndlessOnlineScore"));
	}

	[Fact]
	public void MainMenuSyncsBeforeSigningOut ()
	{
		Menu ();
		Run ("MainMenu.CheckNetworkAndInvokeOnlineSyncing");
		Assert.NotNull (GameObject.Find ("UI Root/OnlineSyncing"));
		SignIn ("SignUp", "nameInput Ann", "emailInput ann@x.com");
		UserProfile.Coins = 1234;
		Host.Call ("MainMenu.SetCoins");
		// SetCoins adds a thousands separator: 1234 gives "1,234".
		Assert.Equal ("1,234", Text ("coinsLabel"));

		UserProfile.EarnedCoins = 50;
		// Syncing before signing out shows disableOnlineSyncPopup, leaves the label at "50" and
		// clears the player id to 0.
		Run ("MainMenu.SyncUserDataBeforeClearing");
		Assert.True (Shown ("disableOnlineSyncPopup"));
		Assert.Equal ("50", Text ("coinsLabel"));
		Assert.Equal (0, UserProfile.PlayerId);
		Host.Call ("ScriptHandler.HideDisableOnlineSyncPopup");

		// Once the server stops, the same sync shows disableOnlineSyncFailed and the network check
		// shows noInternetPopup.
		Host.Server.Stop ();
		UserProfile.EarnedCoins = 10;
		Run ("MainMenu.SyncUserDataBeforeClearing");
		Assert.True (Shown ("disableOnlineSyncFailed"));
		Run ("MainMenu.CheckNetworkAndInvokeOnlineSyncing");
		Assert.True (Shown ("noInternetPopup"));
	}

	[Fact]
	public void LeaderboardListsTheRanksOrSaysNoInternet ()
	{
		Menu ();
		Run ("PHPManager.CreateUser", "Bob", "bob@x.com");
		Run ("PHPManager.SetLeaderboardScore", "120");
		// Bob is created with 120 points, then the profile is cleared so Ann signs up as a second
		// user.
		UserProfile.ClearUserProfile ();
		Click ("Leaderboard");
		SignIn ("SignUp", "nameInput Ann", "emailInput ann@x.com");
		Run ("PHPManager.SetLeaderboardScore", "80");
		Click ("Leaderboard");
		Assert.Equal ("leaderboardpage", CONTROLLER.CurrentPage);
		// Rows read "rank name score", highest first, joined by newlines. myRow repeats the
		// player's own row.
		Assert.Equal ("1 Bob 120\n2 Ann 80", Text ("list"));
		Assert.Equal ("2 Ann 80", Text ("myRow"));
		Assert.False (Shown ("loadingScreen") || Shown ("mainMenuUi"));

		Back ();
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.False (Shown ("leaderboardUi"));
		Assert.True (Shown ("mainMenuUi"));
		Host.Server.Stop ();
		// With the server stopped, showing the leaderboard gives noInternetPopup instead of the
		// list.
		Run ("LeaderboardScript.Show");
		Assert.True (Shown ("noInternetPopup"));
		Assert.False (Shown ("leaderboardUi"));
	}

	[Fact]
	public void MultiplayerOpensOnceTheServerConnects ()
	{
		Menu ();
		// The first click leads to sign-in, and only the click after signing up opens the
		// multiplayer page with a connected server.
		Click ("Multiplayer");
		SignIn ("SignUp", "nameInput Ann", "emailInput ann@x.com");
		Click ("Multiplayer");
		Assert.Equal ("multiplayerpage", CONTROLLER.CurrentPage);
		Assert.True (Shown ("multiplayerUi") && ServerManager.Instance.IsConnected);
		Assert.False (Shown ("loadingScreen") || Shown ("mainMenuUi") || Shown ("lobby"));

		// Back leaves the page and disconnects.
		Back ();
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.False (Shown ("multiplayerUi") || ServerManager.Instance.IsConnected);
		// With the server unreachable, the click shows serverDisconnectedPopup and opens neither
		// the loading screen nor the page.
		ServerManager.Unreachable = true;
		Click ("Multiplayer");
		Assert.True (Shown ("serverDisconnectedPopup"));
		Assert.False (Shown ("loadingScreen") || Shown ("multiplayerUi"));

		// With roomType 2 set before MainMenu reloads, the menu opens on the multiplayer page with
		// the lobby shown.
		Multiplayer.roomType = 2;
		EngineHost.LoadScene ("MainMenu");
		EngineHost.Run (0.5f);
		Assert.Equal ("multiplayerpage", CONTROLLER.CurrentPage);
		Assert.True (Shown ("lobby"));
	}

	void IDisposable.Dispose ()
	{
		// Clears the test switches set by these tests and puts the ad result back to Skipped.
		MoPubAndEventListener.RewardedReady = ServerManager.Unreachable = Advertisement.TestReady = false;
		Advertisement.TestResult = ShowResult.Skipped;
		Dispose ();
	}
}
