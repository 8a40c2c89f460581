using UnityEngine;
using System.Globalization;

/// <summary>
/// Global game state shared by every scene: the current page and mode, the match counters,
/// the signed-in leaderboard user, the team list and the fixed page positions.
/// </summary>
public static class CONTROLLER
{
	public class TeamInfo
	{
		public string teamName = string.Empty;
		public string abbrevation = string.Empty;
		public PlayerInfo[] PlayerList;
	}

	public class PlayerInfo
	{
		public string PlayerName = string.Empty;
		public string ShortName = string.Empty;
		public string JerseyNumber = string.Empty;
		public string BattingHand = string.Empty;
		public string Style = string.Empty;
		public string PlayerType = string.Empty;
		public string DefaultPlayer = string.Empty;
	}

	/// <summary>
	/// One row of the weekly, monthly or all-time leaderboard.
	/// </summary>
	public class LeaderBoardUser
	{
		public string UserId = string.Empty;
		public string UserName = string.Empty;
		public string UserPoints = string.Empty;
	}

	// Page positions: a page is shown at SHOWPOS (NEWSHOW for pages drawn in front, z -0.01)
	// and parked far off-screen at HIDEPOS.
	public static Vector3 SHOWPOS = new Vector3 (0f, 0f, 0f);
	public static Vector3 NEWSHOW = new Vector3 (0f, 0f, -0.01f);
	/// <summary>
	/// CTLevelSelectionPage.HideThis moves its page here, so the page is hidden by its position,
	/// not by being deactivated.
	/// </summary>
	public static Vector3 HIDEPOS = new Vector3 (2000f, 0f, 0f);

	// Pages and navigation
	public static string CurrentPage = string.Empty;
	public static string tempCurrentPage = string.Empty;
	public static bool canPressBackBtn = true;
	public static bool tempCanPressBackBtn = true;
	public static bool errorPopup = false;
	public static bool CanShowAd = true;
	public static bool backinSOLevelInfo = false;
	public static bool isSlogOverDetail = false;
	public static bool isSuperChaseDetail = false;
	public static bool isSuperOverDetail = false;
	public static bool isTeamManagement = false;
	public static bool isupdatePopup = false;
	public static bool levelSelection = false;
	public static bool openContestURL = false;
	public static bool isPreload = false;
	public static int pageIndex = 0;
	public static int snapTrigger = 0;
	public static string controlPageKeyOrTouch = "keyboard";
	public static string DebugStr = string.Empty;

	// Platform and store
	public static string TargetPlatform = "android";
	public static string STORE = "googleplay";
	public static bool isFreeVersion = true;
	public static bool internetIsAvailable = true;
	public static string PHPbaseURL = "http://127.0.0.1/unity.php";
	public static string AndroidLink = "https://store.example/apps/cricket";
	public static string AmazonKindleLink = string.Empty;
	public static string IOSLink = string.Empty;
	public static string ChromeWebStoreLink = string.Empty;
	public static string MacAppStoreLink = string.Empty;
	public static string IntelAppupLink = string.Empty;
	public static string BWAndroidLink = string.Empty;
	public static string BWAmazonKindleLink = string.Empty;
	public static string BWIOSLink = string.Empty;
	public static string BWChromeWebStoreLink = string.Empty;
	public static string BWMacAppStoreLink = string.Empty;
	public static string BWIntelLink = string.Empty;

	// Login and leaderboard
	public static int LoginStatus = 0;
	public static int loginPageIndex = 0;
	public static bool inLoginSignIn = false;
	public static bool inLoginSignUp = false;
	public static bool textIsEditing = false;
	public static string UserID = "0";
	public static string UserName = string.Empty;
	public static string emailString = string.Empty;
	public static string emailPassword = string.Empty;
	public static int TempPoint = 0;
	/// <summary>
	/// These start as empty arrays, not null, so code that reads a count or loops over a list
	/// before any rows arrive sees zero rows.
	/// </summary>
	public static LeaderBoardUser[] WeeklyList = new LeaderBoardUser[0];
	public static LeaderBoardUser[] MonthlyList = new LeaderBoardUser[0];
	public static LeaderBoardUser[] AllTimeList = new LeaderBoardUser[0];

	// Settings strings saved by SavePlayerPrefs
	public static string BGMusicVal = "1";
	public static string GameMusicVal = "1";
	public static string isMuted = "0";
	public static string shotIndicator = "1";
	public static string BGMLanguage = "english";

	// Match
	public static string gameMode = string.Empty;
	public static int LevelId = 0;
	public static int CurrentLevelCompleted = 0;
	public static int[] Overs = new int[5];
	/// <summary>
	/// A mission innings ends once currentMatchBalls reaches totalOvers * 6; with the default 1
	/// that is after 6 valid balls.
	/// </summary>
	public static int totalOvers = 1;
	/// <summary>
	/// In endless mode a wicket ends the innings only when currentMatchWickets reaches this count.
	/// Any earlier wicket brings up the lost-wicket panel instead.
	/// </summary>
	public static int totalWickets = 10;
	/// <summary>
	/// UpdateCurrentBall adds validBall here, so a ball passed with validBall 0 does not count
	/// toward the over limit.
	/// </summary>
	public static int currentMatchBalls = 0;
	/// <summary>
	/// This takes runs plus extras for each ball, so extras raise the score even when the batsman
	/// scores nothing.
	/// </summary>
	public static int currentMatchScores = 0;
	public static int currentMatchWickets = 0;
	public static int currentBallNumber = 0;
	public static int StrikerIndex = 0;
	public static int CurrentBowlerIndex = 0;
	public static int BowlerType = 0;
	public static string BatsmanHand = "right";
	public static TeamInfo[] TeamList = new TeamInfo[0];

	// Points per ball outcome
	public static int singlePoint = 1;
	public static int doublePoint = 2;
	public static int boundaryPoint = 4;
	public static int sixPoint = 6;
	public static int dotBallPoint = 0;
	/// <summary>
	/// This is negative, so a wicket takes points away rather than adding them.
	/// </summary>
	public static int wicketPoint = -5;

	/// <summary>
	/// Coin count for a label, thousands separated: 12500 gives "12,500".
	/// </summary>
	public static string NumberSystem (int value)
	{
		// Invariant culture keeps a comma separator and no decimals on every device; -1234 gives
		// "-1,234".
		return value.ToString ("N0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// "fast" gives "Fast".
	/// </summary>
	public static string UppercaseFirst (string s)
	{
		// This check keeps s [0] below from throwing on an empty string and turns null into an
		// empty string.
		if (string.IsNullOrEmpty (s)) {
			return string.Empty;
		}
		// Only the first character changes and the rest are kept as they are, so "fAST" gives
		// "FAST".
		return char.ToUpper (s [0]) + s.Substring (1);
	}
}
