/*
 * Calls the online layer directly and checks what it saves: accounts, mailed passcodes, coin sync,
 * leaderboard scores, the version check at start, the login page, points sent from a match, push
 * registration and network detection. Each test starts through Menu, which stores a gender and
 * runs three seconds of start-up. Run advances 0.5 s after a handler call so replies arrive before
 * the asserts. Type fills the three login fields, and Popup reads the DisplayMsg text and then
 * hides that message. Host.Server.Mailbox holds what the server mailed to each address, which is
 * how passcodes and passwords are read back.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class OnlineTests : Fresh
{
	void Menu ()
	{
		ObscuredPrefs.SetBool ("selectedGender", false);
		Host.Start (Folder);
		EngineHost.Run (3);
	}

	static void Run (string target, params string[] args)
	{
		Host.Call (target, args);
		EngineHost.Run (0.5f);
	}

	static void Type (string email, string name, string password)
	{
		Host.Run ("type EmailHolder " + email);
		Host.Run ("type UNameHolder " + name);
		Host.Run ("type PasswordHolder " + password);
	}

	static string Label (string path) => GameObject.Find (path).GetComponent<UILabel> ().text;

	static string Popup ()
	{
		GameObject popup = GameObject.Find ("DisplayMsg");
		string text = popup.transform.Find ("Label").GetComponent<UILabel> ().text;
		// Hides the message and runs one frame so it is gone before the next step.
		popup.GetComponent<DisplayMsg> ().HideMe ();
		EngineHost.Frame ();
		return text;
	}

	[Fact]
	public void CreatedUserIsFetchedWithTheMailedPasscode ()
	{
		Menu ();
		Run ("PHPManager.CreateUser", "Ann", "ann@x.com");
		// CreateUserType 0 marks a successful creation. FetchUserType is 1 for a wrong passcode
		// and 0 for a right one.
		Assert.Equal (0, PHPManager.Instance.CreateUserType);
		// Clears the profile so the fetch has to fill it back in.
		UserProfile.ClearUserProfile ();

		Run ("PHPManager.SendPasscode", "ann@x.com");
		Run ("PHPManager.FetchUser", "ann@x.com", Host.Server.Mailbox ["ann@x.com"] + "1");
		Assert.Equal (1, PHPManager.Instance.FetchUserType);
		Assert.Equal ("", UserProfile.PlayerName);

		Run ("PHPManager.FetchUser", "ann@x.com", Host.Server.Mailbox ["ann@x.com"]);
		Assert.Equal (0, PHPManager.Instance.FetchUserType);
		Assert.Equal (1, UserProfile.PlayerId);
		Assert.Equal ("Ann", UserProfile.PlayerName);
		Assert.Equal ("ann@x.com", UserProfile.PlayerEmailId);
	}

	[Fact]
	public void UserSyncBringsBackTheServersBalance ()
	{
		Menu ();
		Run ("PHPManager.CreateUser", "Ann", "ann@x.com");
		UserProfile.Coins = 0;
		UserProfile.EarnedCoins = 300;
		UserProfile.SpentCoins = 100;
		// The result, 200, matches 300 earned minus 100 spent. EarnedCoins is reset to 0 and the
		// balance is saved under "TC".
		Run ("PHPManager.UserSync");

		Assert.Equal (200, UserProfile.Coins);
		Assert.Equal (0, UserProfile.EarnedCoins);
		Assert.Equal (200, ObscuredPrefs.GetInt ("TC"));
	}

	[Fact]
	public void LeaderboardKeepsTheBestAndRanksThePlayers ()
	{
		Menu ();
		Run ("PHPManager.CreateUser", "Bob", "bob@x.com");
		Run ("PHPManager.SetLeaderboardScore", "120");
		Run ("PHPManager.CreateUser", "Ann", "ann@x.com");
		Run ("PHPManager.SetLeaderboardScore", "80");
		// A lower score of 50 does not replace the best, so the top score stays 80.
		Run ("PHPManager.SetLeaderboardScore", "50");
		Assert.Equal (80, UserProfile.EndlessModeTopScore);

		Run ("PHPManager.GetLeaderboardScore");
		// Players are ranked highest first, which puts Ann second.
		Assert.Equal (new [] { "Bob", "Ann" }, UserProfile.leaderboardScore.ConvertAll (s => s.Username));
		Assert.Equal (120, UserProfile.leaderboardScore [0].Score);
		Assert.Equal (2, UserProfile.myLeaderboardScore.Rank);
		Assert.Equal (80, UserProfile.myLeaderboardScore.Score);
	}

	[Fact]
	public void NewerVersionOnTheServerStopsPlayAndShowsTheUpdatePopup ()
	{
		// The version is restored in finally so a failing start cannot leave it set.
		GameServer.LatestVersion = AppInfo.VersionCode + 1;
		try {
			Menu ();
		} finally {
			GameServer.LatestVersion = 1;
		}
		// A newer server version blocks play, saves that under AU_CanUserPlay and shows the update
		// title with no page set.
		Assert.False (AppUpdate.CanUserPlay);
		Assert.False (ObscuredPrefs.GetBool ("AU_CanUserPlay"));
		Assert.Equal ("UPDATE AVAILABLE", Host.Find ("gameUpdateTitle").GetComponent<UILabel> ().text);
		Assert.Equal ("", CONTROLLER.CurrentPage);
	}

	[Fact]
	public void LoginPageRegistersLogsInAndSendsANewPassword ()
	{
		Menu ();
		// Adds a SplashPage component on a new object so its handlers can be called.
		new GameObject ("SplashPage").AddComponent<SplashPage> ();
		Run ("SplashPage.ShowLoginPage");
		// "ann@x" fails the e-mail check, so no registration happens.
		Type ("ann@x", "Ann", "pw1");
		Run ("LoginPage.RegisterNow");
		Assert.Equal ("Please enter a valid email id.", Popup ());
		Type ("ann@x.com", "Ann", "pw1");
		Run ("LoginPage.RegisterNow");
		// A successful registration stores "id|name" and closes the login page.
		Assert.Equal ("1|Ann", PlayerPrefs.GetString ("UserLoginDetails"));
		Assert.Null (GameObject.Find ("LoginPage"));

		Run ("SplashPage.ClearUserDetails");
		Run ("SplashPage.ShowLoginPage");
		Type ("ann@x.com", "Ann", "pw3");
		Run ("LoginPage.RegisterNow");
		Assert.Equal ("This email id already exists. Try a new email id.", Popup ());
		// Login uses only the e-mail and password. A wrong password stores no login details.
		Type ("ann@x.com", "", "pw2");
		Run ("LoginPage.LoginNow");
		Assert.Equal ("The password you entered is incorrect.", Popup ());
		Assert.False (PlayerPrefs.HasKey ("UserLoginDetails"));
		Type ("ann@x.com", "", "pw1");
		Run ("LoginPage.LoginNow");
		Assert.Equal (1, PlayerPrefs.GetInt ("LoginStatus"));
		Assert.Equal ("1|Ann", PlayerPrefs.GetString ("UserLoginDetails"));
		Assert.Equal ("splashpage", CONTROLLER.CurrentPage);

		Run ("SplashPage.ShowLoginPage");
		Type ("ann@x.com", "", "");
		// A new password is mailed, and logging in with it closes the login page.
		Run ("LoginPage.GetNewPassWord");
		Assert.Equal ("Successfully changed your password. Your password has been sent to your mail id.", Popup ());
		Type ("ann@x.com", "", Host.Server.Mailbox ["ann@x.com"]);
		Run ("LoginPage.LoginNow");
		Assert.Null (GameObject.Find ("LoginPage"));
	}

	[Fact]
	public void PointsAfterSigningInAreStoredAndListedOnTheOldLeaderboard ()
	{
		Menu ();
		EngineHost.LoadScene ("Ground");
		// Points sent before logging in bring up InGameBg. Registering then closes both it and the
		// login page.
		UnityPHPConnector.instance.SendPointsToPHP (70);
		EngineHost.Frame ();
		Assert.NotNull (InGameBg.instance);
		Type ("ann@x.com", "Ann", "pw1");
		Run ("LoginPage.RegisterNow");
		Assert.Null (GameObject.Find ("LoginPage"));
		Assert.Null (GameObject.Find ("InGameBg"));

		// A new start keeps the login: the next points go at once under Ann's id.
		Restart ();
		Menu ();
		EngineHost.LoadScene ("Ground");
		UnityPHPConnector.instance.SendPointsToPHP (50);
		EngineHost.Run (0.5f);
		// No RetryPopup means the points went through.
		Assert.Null (GameObject.Find ("RetryPopup"));

		EngineHost.LoadScene ("MainMenu");
		new GameObject ("SplashPage").AddComponent<SplashPage> ();
		Run ("SplashPage.ShowLeaderBoard");
		Assert.Equal ("leaderboardpage", CONTROLLER.CurrentPage);
		string Row (int i) => Label ("LeaderBoard/LBDetail " + i + "/UserName") + " " + Label ("LeaderBoard/LBDetail " + i + "/Points");
		// Ann's 120 matches the 70 and the 50 sent in the two runs. Row 1 is empty, so it reads "
		// ", and row 10 repeats Ann's entry.
		Assert.Equal ("Ann 120", Row (0));
		Assert.Equal (" ", Row (1));
		Assert.Equal ("Ann 120", Row (10));
	}

	[Fact]
	public void PushRegistrationReachesTheServerAndSavesTheVersion ()
	{
		Menu ();
		// The device is registered under its DeviceId as "reg-" plus the senderID, and the current
		// version code is saved under "cv".
		Assert.Equal ("reg-" + AppInfo.senderID, Host.Server.Devices [AndroidJavaObject.DeviceId]);
		Assert.Equal (AppInfo.VersionCode, ObscuredPrefs.GetInt ("cv"));
	}

	[Fact]
	public void StoppedServerMeansNoNetworkAndTheNoInternetPopup ()
	{
		Menu ();
		Assert.True (NetworkManager.Instance.IsNetworkConnected);
		Host.Server.Stop ();
		// The popup is turned off first so the last assert only passes if the click turns it back
		// on.
		Host.Find ("noInternetPopup").SetActive (false);
		Host.Click ("Store", "ScriptHandler.ButtonClicked");
		EngineHost.Run (0.5f);
		Assert.False (NetworkManager.Instance.IsNetworkConnected);
		Assert.True (Host.Find ("noInternetPopup").activeSelf);
	}
}
