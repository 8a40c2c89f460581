using UnityEngine;
using System.Collections;

/// <summary>
/// Match model of the Ground scene: keeps the score ball by ball and drives the in-game
/// screens (pause, game over, batting controls).
/// </summary>
public class GameModel : MonoBehaviour
{
	public static GameModel instance;
	public static bool isGamePaused = false;
	public bool CanShowBattingScoreCard = true;
	/// <summary>
	/// The batting control GroundController reads: the batsman may choose a shot.
	/// </summary>
	public bool shotSelectionEnabled;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		ReStartGame ();
	}

	/// <summary>
	/// Adds the ball to the match, then plays its animation (types 0-3 for 1-4 runs, 4 for a six, 5 for the
	/// wicket that ends the innings; an endless innings ends with its last wicket, an earlier one brings up the
	/// lost-wicket panel) or goes straight on.
	/// </summary>
	public void UpdateCurrentBall (int validBall, int batRuns, int runs, int extras, int strikerIndex, int isWicket, int wicketType, int bowlerIndex, int fielderIndex, int nonStrikerIndex, bool boundary)
	{
		CONTROLLER.currentMatchScores += runs + extras;
		CONTROLLER.currentMatchBalls += validBall;
		CONTROLLER.currentMatchWickets += isWicket;
		if (CONTROLLER.gameMode == "endlessmode") {
			if (runs == 1)
				UserProfile.EM_Ones++;
			else if (runs == 2)
				UserProfile.EM_Twos++;
			else if (runs == 3)
				UserProfile.EM_Threes++;
			else if (runs == 4)
				UserProfile.EM_Fours++;
			else if (runs == 6)
				UserProfile.EM_Sixes++;
		}
		Scoreboard.instance.UpdateScoreCard ();
		if (isWicket == 1 && (CONTROLLER.gameMode != "endlessmode" || CONTROLLER.currentMatchWickets >= CONTROLLER.totalWickets))
			AnimationScreen.instance.StartAnimation (5);
		else if (isWicket == 1)
			EndlessModeUiManager.instance.ShowLostWicket ();
		else if (isWicket == 0 && (runs >= 1 && runs <= 4 || runs == 6))
			AnimationScreen.instance.StartAnimation (runs == 6 ? 4 : runs - 1);
		else
			AnimationCompleted ();
	}

	public void EnableMovement (bool enable)
	{
	}

	public void EnableRun (bool enable)
	{
	}

	public void EnableShotSelection (bool enable)
	{
		shotSelectionEnabled = enable;
	}

	public void ShowBatsmanMoveTutorial (bool show)
	{
	}

	/// <summary>
	/// Starts the next ball (in endless also after a continue: its innings ends in ScoreAnimation), or ends the innings: in missions when the target
	/// (Missions.targetRuns) is reached or the balls (totalOvers * 6) run out, Missions.CheckTarget telling which
	/// (the third wicket in missions ends it in ScoreAnimation).
	/// </summary>
	public void AnimationCompleted ()
	{
		if (CONTROLLER.gameMode == "missionsmode" && (CONTROLLER.currentMatchScores >= Missions.instance.targetRuns || CONTROLLER.currentMatchBalls >= CONTROLLER.totalOvers * 6)) {
			Missions.instance.CheckTarget ();
			ShowGameOverScreen ();
		} else
			GroundController.instance.NewBall ();
	}

	public void GamePaused (bool paused)
	{
		isGamePaused = paused;
		Time.timeScale = paused ? 0f : 1f;
	}

	/// <summary>
	/// Back on the pause screen from another page, play stays stopped.
	/// </summary>
	public void AgainToGamePauseScreen ()
	{
		GamePaused (true);
	}

	/// <summary>
	/// A new match: no runs, balls or wickets, no endless shot counts, no continues bought, the mission not accomplished, play running.
	/// </summary>
	public void ReStartGame ()
	{
		CONTROLLER.currentMatchScores = CONTROLLER.currentMatchBalls = CONTROLLER.currentMatchWickets = 0;
		UserProfile.EM_Ones = UserProfile.EM_Twos = UserProfile.EM_Threes = UserProfile.EM_Fours = UserProfile.EM_Sixes = 0;
		UserProfile.ExtraWicketCount = 0;
		MissionClass.missionAcc = false;
		GamePaused (false);
	}

	public void ShowGameOverScreen ()
	{
		GameOverScreen.instance.ShowMe ();
	}

	public IEnumerator GameQuitted ()
	{
		PlayerPrefsManager.SaveUserProfile ();
		ReStartGame ();
		yield return null;
		Application.LoadLevel ("MainMenu");
	}
}
