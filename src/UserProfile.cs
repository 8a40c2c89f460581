using System.Collections.Generic;

/// <summary>
/// The player's profile: account, coins, endless-mode scores and counters. Loaded and saved by
/// PlayerPrefsManager.
/// </summary>
public static class UserProfile
{
	public static int PlayerId = 0;
	public static string PlayerName = string.Empty;
	public static string PlayerEmailId = string.Empty;
	public static bool OnlineSyncingState = false;
	public static bool ShowCloudSync = false;
	public static bool is_ads_removed = false;

	public static int Coins = 0;
	public static int EarnedCoins = 0;
	public static int SpentCoins = 0;

	public static int EndlessModeTopScore = 0;
	public static int EndlessModeOnlineScore = 0;
	// Endless-mode scoring of the current match, and the coins each kind of shot earns:
	// ones, twos, threes, fours, sixes.
	public static int EM_Ones = 0;
	public static int EM_Twos = 0;
	public static int EM_Threes = 0;
	public static int EM_Fours = 0;
	public static int EM_Sixes = 0;
	public static int[] EM_Coins = new int[] { 1, 2, 3, 5, 6 };
	// Price of one more wicket; each continue already used adds it once more.
	public static int ExtraWicketCoins = 100;
	public static int ExtraWicketCount = 0;

	public static int InGameInterstitialAdCount = 0;
	public static int MultiplayerMatchCountInThisSession = 0;

	public static List<LeaderboardScore> leaderboardScore = new List<LeaderboardScore> ();
	public static LeaderboardScore myLeaderboardScore;

	/// <summary>
	/// True while the best endless score has reached the server.
	/// </summary>
	public static bool isEndlessModeScoreSynced {
		get { return EndlessModeOnlineScore == EndlessModeTopScore; }
	}

	/// <summary>
	/// Signs the player out: the account is forgotten and the unsynced coin counts are dropped;
	/// the coin total stays on the device.
	/// </summary>
	public static void ClearUserProfile ()
	{
		PlayerId = 0;
		PlayerName = string.Empty;
		PlayerEmailId = string.Empty;
		OnlineSyncingState = false;
		EarnedCoins = 0;
		SpentCoins = 0;
		PlayerPrefsManager.SaveProfile ();
		PlayerPrefsManager.SaveCoins ();
	}
}
