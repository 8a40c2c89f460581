using UnityEngine;
using System.Collections;

/// <summary>
/// Endless-mode leaderboard page of the MainMenu scene.
/// </summary>
public class LeaderboardScript : MonoBehaviour
{
	public static LeaderboardScript Instance;

	public GameObject leaderboardUi;
	// A line a player: rank, name and score.
	public UILabel list;
	public UILabel myRow;

	void Awake ()
	{
		Instance = this;
	}

	public void Show ()
	{
		StartCoroutine (FetchAndShow ());
	}

	IEnumerator FetchAndShow ()
	{
		yield return StartCoroutine (PHPManager.Instance.GetLeaderboardScore ());
		ScriptHandler.Instance.HideLoadingScreen ();
		// GetLeaderboardScore shows the no-internet popup itself when there is no connection.
		if (!PHPManager.Instance.IsGetLeaderboardScoreSuccess) {
			if (NetworkManager.Instance.IsNetworkConnected)
				ScriptHandler.Instance.ShowNoInternetPopup ();
			yield break;
		}
		list.text = string.Empty;
		foreach (LeaderboardScore score in UserProfile.leaderboardScore)
			list.text += (list.text == string.Empty ? "" : "\n") + Row (score);
		myRow.text = Row (UserProfile.myLeaderboardScore);
		ScriptHandler.Instance.HideMainMenu ();
		NGUITools.SetActive (leaderboardUi, true);
		CONTROLLER.CurrentPage = "leaderboardpage";
	}

	static string Row (LeaderboardScore score)
	{
		return score.Rank + " " + score.Username + " " + score.Score;
	}

	public void Hide ()
	{
		NGUITools.SetActive (leaderboardUi, false);
		ScriptHandler.Instance.ShowMainMenu ();
	}
}
