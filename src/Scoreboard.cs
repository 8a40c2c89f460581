using UnityEngine;

/// <summary>
/// In-game score display of the Ground scene.
/// </summary>
public class Scoreboard : MonoBehaviour
{
	public static Scoreboard instance;
	public UILabel scoreTxt;
	public UILabel challengeTitle;
	public UILabel targetToWin;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		UpdateScoreCard ();
	}

	public void UpdateScoreCard ()
	{
		scoreTxt.text = "RUNS " + CONTROLLER.currentMatchScores + "  WICKETS " + CONTROLLER.currentMatchWickets + "  BALLS " + CONTROLLER.currentMatchBalls;
	}

	/// <summary>
	/// In missions, the runs still wanted and the balls left.
	/// </summary>
	public void TargetToWin ()
	{
		if (CONTROLLER.gameMode == "missionsmode")
			targetToWin.text = "TARGET " + (Missions.instance.targetRuns - CONTROLLER.currentMatchScores) + " RUNS FROM " + (CONTROLLER.totalOvers * 6 - CONTROLLER.currentMatchBalls) + " BALLS";
	}

	public void ShowChallengeTitle ()
	{
		if (CONTROLLER.gameMode == "missionsmode")
			challengeTitle.text = "MISSION " + MissionClass.catVal + "-" + MissionClass.tierVal;
	}

	public void Hide (bool hide)
	{
		NGUITools.SetActive (gameObject, !hide);
	}

	public void FadeThisObject (bool fade)
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget> ())
			widget.alpha = fade ? 0f : 1f;
	}

	/// <summary>
	/// Keeps the board at the top of the screen when the screen's size changes.
	/// </summary>
	public void ScreenPos ()
	{
		transform.localPosition = new Vector3 (0f, Screen.height / 2f, 0f);
	}
}
