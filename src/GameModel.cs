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

	void Awake ()
	{
		instance = this;
	}

	public void UpdateCurrentBall (int validBall, int batRuns, int runs, int extras, int strikerIndex, int isWicket, int wicketType, int bowlerIndex, int fielderIndex, int nonStrikerIndex, bool ballHit)
	{
	}

	public void EnableMovement (bool enable)
	{
	}

	public void EnableRun (bool enable)
	{
	}

	public void EnableShotSelection (bool enable)
	{
	}

	public void ShowBatsmanMoveTutorial (bool show)
	{
	}

	public void AnimationCompleted ()
	{
	}

	public void GamePaused (bool paused)
	{
	}

	public void AgainToGamePauseScreen ()
	{
	}

	public void ReStartGame ()
	{
	}

	public void ShowGameOverScreen ()
	{
	}

	public IEnumerator GameQuitted ()
	{
		yield break;
	}
}
