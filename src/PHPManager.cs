/*
 * Talks to one PHP endpoint for user accounts, coin syncing and the leaderboard, and holds the
 * plain data classes those calls fill. Each public coroutine resets its status flag to its "no
 * result" value, waits on NetworkManager's connection check, posts a WWWForm whose "action" field
 * names the request, then parses the SimpleJSON reply under a key of the same name. Results go
 * into the static UserProfile and into status fields that callers read once the coroutine has
 * finished. Start these with StartCoroutine on the single Instance set in Awake, since each one
 * chains further coroutines through StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Holds one leaderboard row; GetLeaderboardScore builds these both for the list and for the
/// player's own entry.
/// </summary>
public class LeaderboardScore
{
    public int PlayerId;
    public int Rank;
    public string Username;
    public int Score;
    public LeaderboardScore(int _PlayerId, int _Rank, string _Username, int _Score)
    {
        PlayerId = _PlayerId;
        Rank = _Rank;
        Username = _Username;
        Score = _Score;
    }
}
public class MultiplayerOver
{
    public string bowlerType;
    public string bowlerSide;
    public string bowlerHand;
    /// <summary>
    /// Each of these per-delivery arrays is allocated with exactly six slots, so valid indices run
    /// from 0 to 5.
    /// </summary>
    public int[] bowlingAngle = new int[6];
    public int[] bowlingSpeed = new int[6];

    public Vector3[] bowlingSpotL = new Vector3[6];
    public Vector3[] bowlingSpotR = new Vector3[6];
}
public class PlayerList
{
    public int PlayerId;
    public string PlayerName;
}
public class MultiplayerScore
{
    public int Rank;
    public int PlayerId;
    public string Username;
    public string Score;
    public int Wickets;
    public int LastBallScore;
    public int RankPos;
}
/// <summary>
/// Holds per-category totals plus an array of MRawData entries; none of the methods here read or
/// write it.
/// </summary>
public class MCatData
{
    public int runsPerCat;
    public int starsPerCat;
    public MRawData[] mRawDat;
}
public class MRawData
{
    public int lastAcqStars;
    public int starsPerMission;
}

public class PHPManager : MonoBehaviour
{
    /// <summary>
    /// Static handle set by the first PHPManager to run Awake.
    /// </summary>
    public static PHPManager Instance = null;
    private bool _IsSetLeaderboardScoreSuccess, _IsGetLeaderboardScoreSuccess, _IsUserSyncInProgress;
    /// <summary>
    /// -1 means no answer yet, no connection, a failed request or an unexpected reply; callers
    /// should read these only after the matching coroutine completes.
    /// </summary>
    private int _CreateUserType = -1, _FetchUserType = -1, _SendPasscodeType = -1;

    /// <summary>
    /// Chooses the request target per call, so toggling isOnlinePhpServer in the Inspector switches
    /// every later request between the remote server and LocalPhpUri.
    /// </summary>
    private string PHPUri
    {
        get
        {
            if (isOnlinePhpServer)
            {
                return "https://gameserver.example/game/unity/unity.php";
            }
            else
            {
                return LocalPhpUri;
            }
        }
    }

    public bool IsSetLeaderboardScoreSuccess { get { return _IsSetLeaderboardScoreSuccess; } }
    public bool IsGetLeaderboardScoreSuccess { get { return _IsGetLeaderboardScoreSuccess; } }
    public bool IsUserSyncInProgress { get { return _IsUserSyncInProgress; } }

    public int CreateUserType { get { return _CreateUserType; } }
    public int FetchUserType { get { return _FetchUserType; } }
    public int SendPasscodeType { get { return _SendPasscodeType; } }

    public string GetPHPURL { get { return PHPUri; } }

    public bool isOnlinePhpServer = true;
    public string LocalPhpUri = "http://127.0.0.1/game/unity/unity.php";

    void Awake()
    {
        // A second PHPManager leaves Instance unchanged and is not destroyed, so it keeps running
        // with its own flags.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    #region Create User section

    /// <summary>
    /// Sets CreateUserType to 0 when the account was created and its id stored, to 1 when the
    /// server answered with any other type, and leaves -1 for every other outcome.
    /// </summary>
    public IEnumerator CreateUser(string Username, string EmailID)
    {
        _CreateUserType = -1;
        // The connection check must finish before IsNetworkConnected is read, because that flag
        // comes from this check.
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
        if (NetworkManager.Instance.IsNetworkConnected)
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "CreateUser");
            form.AddField("username", Username);
            form.AddField("emailid", EmailID);
            form.AddField("platform", AppInfo.Platform);
            form.AddField("version", AppInfo.VersionCode);
            form.AddField("deviceid", AppInfo.DeviceID);

            WWW download = new WWW(PHPUri, form);
            // Yielding the WWW suspends the coroutine until the response has arrived or failed.
            yield return download;
            // An empty body or any transport error leaves the profile untouched, so CreateUserType
            // stays -1.
            if (string.IsNullOrEmpty(download.text) || !string.IsNullOrEmpty(download.error))
            {
            }
            else
            {
                JSONNode _jsonNode = SimpleJSON.JSONNode.Parse(download.text);

                // Prefixing "" turns the SimpleJSON node into its text, so status compares as a
                // string; a missing status gives text other than "1" and the reply is ignored.
                if ("" + _jsonNode["CreateUser"]["status"] == "1")
                {
                    if (("" + _jsonNode["CreateUser"]["response"] != null) && ("" + _jsonNode["CreateUser"]["response"]["type"] != null))
                    {
                        // int.Parse throws if type is not a whole number, which ends the coroutine
                        // with CreateUserType still -1.
                        if (int.Parse("" + _jsonNode["CreateUser"]["response"]["type"]) == 0)
                        {
                            // Only the user id comes from the server; the name and email stored
                            // are the values passed in, not echoed ones.
                            UserProfile.PlayerId = int.Parse("" + _jsonNode["CreateUser"]["response"]["userid"]);
                            UserProfile.PlayerName = Username;
                            UserProfile.PlayerEmailId = EmailID;
                            _CreateUserType = 0;
                        }
                        else
                        {
                            _CreateUserType = 1;
                        }
                    }
                }
            }
        }
        else
        {
            // Without a connection, the popup is the only feedback, and CreateUserType stays -1.
            ScriptHandler.Instance.ShowNoInternetPopup();
        }
    }

    #endregion

    #region Fetch User Section

    /// <summary>
    /// Gives three reply outcomes: 0 loads the id and server-side username into UserProfile, 1 and
    /// any other type map to 1 and 2, and no usable reply leaves -1.
    /// </summary>
    public IEnumerator FetchUser(string EmailID, string Passcode)
    {
        _FetchUserType = -1;
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
        if (NetworkManager.Instance.IsNetworkConnected)
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "FetchUser");
            form.AddField("emailid", EmailID);
            form.AddField("passcode", Passcode);
            form.AddField("platform", AppInfo.Platform);
            form.AddField("version", AppInfo.VersionCode);
            form.AddField("deviceid", AppInfo.DeviceID);

            WWW download = new WWW(PHPUri, form);
            yield return download;
            if (string.IsNullOrEmpty(download.text) || !string.IsNullOrEmpty(download.error))
            {
            }
            else
            {
                JSONNode _jsonNode = SimpleJSON.JSONNode.Parse(download.text);

                if ("" + _jsonNode["FetchUser"]["status"] == "1")
                {
                    if (("" + _jsonNode["FetchUser"]["response"] != null) && ("" + _jsonNode["FetchUser"]["response"]["type"] != null))
                    {
                        // Unlike CreateUser, the type is compared as text, so a non-numeric type
                        // falls into the final branch instead of throwing.
                        if ("" + _jsonNode["FetchUser"]["response"]["type"] == "0")
                        {
                            UserProfile.PlayerId = int.Parse("" + _jsonNode["FetchUser"]["response"]["userid"]);
                            UserProfile.PlayerName = "" + _jsonNode["FetchUser"]["response"]["username"];
                            UserProfile.PlayerEmailId = EmailID;
                            _FetchUserType = 0;
                        }
                        else if ("" + _jsonNode["FetchUser"]["response"]["type"] == "1")
                        {
                            _FetchUserType = 1;
                        }
                        else
                        {
                            _FetchUserType = 2;
                        }
                    }
                }
            }
        }
        else
        {
            ScriptHandler.Instance.ShowNoInternetPopup();
        }
    }

    #endregion

    #region Send Passcode Section

    /// <summary>
    /// Only types "0" and "1" are recorded; any other type, like a failed request, leaves
    /// SendPasscodeType at -1.
    /// </summary>
    public IEnumerator SendPasscode(string EmailID)
    {
        _SendPasscodeType = -1;
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
        if (NetworkManager.Instance.IsNetworkConnected)
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "SendPasscode");
            form.AddField("emailid", EmailID);
            form.AddField("platform", AppInfo.Platform);
            form.AddField("version", AppInfo.VersionCode);
            form.AddField("deviceid", AppInfo.DeviceID);

            WWW download = new WWW(PHPUri, form);
            yield return download;
            if (string.IsNullOrEmpty(download.text) || !string.IsNullOrEmpty(download.error))
            {
            }
            else
            {
                JSONNode _jsonNode = SimpleJSON.JSONNode.Parse(download.text);

                if ("" + _jsonNode["SendPasscode"]["status"] == "1")
                {
                    if (("" + _jsonNode["SendPasscode"]["response"] != null) && ("" + _jsonNode["SendPasscode"]["response"]["type"] != null))
                    {
                        if ("" + _jsonNode["SendPasscode"]["response"]["type"] == "0")
                        {
                            _SendPasscodeType = 0;
                        }
                        else if ("" + _jsonNode["SendPasscode"]["response"]["type"] == "1")
                        {
                            _SendPasscodeType = 1;
                        }
                    }
                }
            }
        }
        else
        {
            ScriptHandler.Instance.ShowNoInternetPopup();
        }
    }

    #endregion

    #region User Sync section

    /// <summary>
    /// Does nothing at all under maintenance or while a previous sync is still running, so
    /// overlapping calls are simply dropped rather than queued.
    /// </summary>
    public IEnumerator UserSync()
    {
        if (!ServerStatus.IsMaintenance)
        {
            if (!_IsUserSyncInProgress)
            {
                // Set before the first yield so that a second call made during the connection
                // check already sees the sync as running.
                _IsUserSyncInProgress = true;
                yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
                // A PlayerId of 0 counts as no account yet, so nothing is sent and the flag is
                // cleared.
                if (NetworkManager.Instance.IsNetworkConnected && UserProfile.PlayerId != 0)
                {
                    WWWForm form = new WWWForm();
                    form.AddField("action", "UserSync");
                    form.AddField("userid", UserProfile.PlayerId);
                    // The counts are captured here because play can change EarnedCoins and
                    // SpentCoins while the request is in flight; the reply handler subtracts only
                    // these sent amounts.
                    int sentEarnedCoins = UserProfile.EarnedCoins, sentSpentCoins = UserProfile.SpentCoins;
                    // UnityEngine.Random.Range with int arguments excludes the upper bound, so
                    // each key is 1 to 9; it travels beside the value it was used with.
                    var earnedCoinsKey = Random.Range(1, 10);
                    form.AddField("earnedcoins", Encryption.encryptPointsSystem(UserProfile.EarnedCoins, earnedCoinsKey));
                    form.AddField("earnedcoinskey", earnedCoinsKey);
                    var spentCoinsKey = Random.Range(1, 10);
                    form.AddField("spentcoins", Encryption.encryptPointsSystem(UserProfile.SpentCoins, spentCoinsKey));
                    form.AddField("spentcoinskey", spentCoinsKey);
                    form.AddField("platform", AppInfo.Platform);
                    form.AddField("version", AppInfo.VersionCode);

                    WWW download = new WWW(PHPUri, form);
                    yield return download;
                    // On an empty or failed reply the local earned and spent counts stay as they
                    // are, so they are sent again on the next sync.
                    if (string.IsNullOrEmpty(download.text) || !string.IsNullOrEmpty(download.error))
                    {
                    }
                    else
                    {
                        JSONNode _jsonNode = SimpleJSON.JSONNode.Parse(download.text);

                        if ("" + _jsonNode["UserSync"]["status"] == "1")
                        {
                            if (("" + _jsonNode["UserSync"]["coins"] != null))
                            {
                                // New total is the server balance plus whatever changed during the
                                // request: with server coins 100, 20 earned and 5 spent when sent,
                                // and 30 earned and 5 spent now, Coins becomes 100 + 30 - 20 - 0 =
                                // 110.
                                UserProfile.Coins = int.Parse(Encryption.decryptPointsSystem(
                                    "" + _jsonNode["UserSync"]["coins"], int.Parse("" + _jsonNode["UserSync"]["coinskey"])))
                                    + UserProfile.EarnedCoins - sentEarnedCoins - (UserProfile.SpentCoins - sentSpentCoins);
                                // Coins earned or spent while the request was out stay for the next sync.
                                UserProfile.EarnedCoins -= sentEarnedCoins;
                                // With the example above, EarnedCoins drops to 10 and SpentCoins
                                // to 0, leaving only the unsent part.
                                UserProfile.SpentCoins -= sentSpentCoins;
                                // The main menu display and the saved profile are refreshed only
                                // when a balance actually arrived.
                                ScriptHandler.Instance.mainMenu.SetCoins();
                                PlayerPrefsManager.SaveUserProfile();
                            }
                        }
                    }
                    // Cleared after every finished request, successful or not, so the next
                    // UserSync can run.
                    _IsUserSyncInProgress = false;
                }
                else
                    _IsUserSyncInProgress = false;
            }
        }
    }

    #endregion

    #region Leaderboard Section

    /// <summary>
    /// Under maintenance the coroutine returns at once without resetting
    /// IsSetLeaderboardScoreSuccess, so the flag keeps its value from the previous call.
    /// </summary>
    public IEnumerator SetLeaderboardScore(int Score)
    {
        if (!ServerStatus.IsMaintenance)
        {
            _IsSetLeaderboardScoreSuccess = false;
            yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
            if (NetworkManager.Instance.IsNetworkConnected)
            {
                WWWForm form = new WWWForm();
                form.AddField("action", "SetLBScore");
                form.AddField("userid", UserProfile.PlayerId);
                form.AddField("score", Score);
                form.AddField("platform", AppInfo.Platform);
                form.AddField("version", AppInfo.VersionCode);

                WWW download = new WWW(PHPUri, form);
                yield return download;
                if (string.IsNullOrEmpty(download.text) || !string.IsNullOrEmpty(download.error))
                {
                }
                else
                {
                    JSONNode _jsonNode = SimpleJSON.JSONNode.Parse(download.text);

                    if ("" + _jsonNode["SetLBScore"]["status"] == "1")
                    {
                        // The server's high score replaces both the online and the local top
                        // score, even when the local value was higher.
                        UserProfile.EndlessModeOnlineScore = int.Parse("" + _jsonNode["SetLBScore"]["highscore"]);
                        UserProfile.EndlessModeTopScore = UserProfile.EndlessModeOnlineScore;

                        // Saved before the success flag is set, so a caller that sees true can
                        // rely on the scores already being persisted.
                        PlayerPrefsManager.SaveEndlessModeScore();
                        _IsSetLeaderboardScoreSuccess = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns no value; on success it replaces UserProfile.leaderboardScore and
    /// myLeaderboardScore, and it sets IsGetLeaderboardScoreSuccess only when the status is "1".
    /// </summary>
    public IEnumerator GetLeaderboardScore()
    {
        _IsGetLeaderboardScoreSuccess = false;
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
        if (NetworkManager.Instance.IsNetworkConnected)
        {
            WWWForm form = new WWWForm();
            form.AddField("action", "GetLBScore");
            form.AddField("userid", UserProfile.PlayerId);
            form.AddField("platform", AppInfo.Platform);
            form.AddField("version", AppInfo.VersionCode);

            WWW download = new WWW(PHPUri, form);
            yield return download;
            if (string.IsNullOrEmpty(download.text) || !string.IsNullOrEmpty(download.error))
            {
            }
            else
            {
                JSONNode _jsonNode = SimpleJSON.JSONNode.Parse(download.text);

                if ("" + _jsonNode["GetLBScore"]["status"] == "1")
                {
                    // Clear Lists
                    _IsGetLeaderboardScoreSuccess = true;
                    // The old list is cleared only after a successful status, so a failed request
                    // keeps showing the previous board.
                    UserProfile.leaderboardScore.Clear();

                    if (("" + _jsonNode["GetLBScore"]["scores"] != null))
                    {
                        int _scoreCount = _jsonNode["GetLBScore"]["scores"].Count;
                        for (int i = 0; i < _scoreCount; i++)
                        {
                            int PlayerId = int.Parse("" + _jsonNode["GetLBScore"]["scores"][i]["playerid"]);
                            // Rank comes from the row's position in the reply, not from the
                            // server: the third entry always gets rank 3.
                            int Rank = i + 1;
                            string Username = "" + _jsonNode["GetLBScore"]["scores"][i]["username"];
                            // A non-numeric playerid or score throws here, stopping the coroutine
                            // with the list only partly filled while the success flag is already
                            // true.
                            int Score = int.Parse("" + _jsonNode["GetLBScore"]["scores"][i]["score"]);

                            LeaderboardScore tempScore = new LeaderboardScore(PlayerId, Rank, Username, Score);
                            UserProfile.leaderboardScore.Add(tempScore);
                        }                        
                    }

                    // When no myscore object is returned, myLeaderboardScore keeps whatever it
                    // held from an earlier call.
                    if ((_jsonNode["GetLBScore"]["myscore"] != null))
                    {
                        int Rank = int.Parse("" + _jsonNode["GetLBScore"]["myscore"]["rank"]);
                        string Username = "" + _jsonNode["GetLBScore"]["myscore"]["username"];
                        int Score = int.Parse("" + _jsonNode["GetLBScore"]["myscore"]["score"]);

                        // Here the rank is the server's value, and the id is the local PlayerId
                        // rather than one from the reply.
                        UserProfile.myLeaderboardScore = new LeaderboardScore(UserProfile.PlayerId, Rank, Username, Score);
                    }
                }
            }
        }
        else
        {
            // As in the account calls, no connection shows the popup and leaves the success flag
            // false.
            ScriptHandler.Instance.ShowNoInternetPopup();
        }
    }

    #endregion
}
