using UnityEngine;
using Xunit;

/// <summary>The match in the Ground scene: balls bowled, shot keys pressed, the score kept.</summary>
public class MatchTests : Fresh
{
	void StartMatch (string hand = "right")
	{
		Host.Start (Folder);
		EngineHost.Run (3);
		CONTROLLER.gameMode = "endlessmode";
		CONTROLLER.BatsmanHand = hand;
		EngineHost.LoadScene ("Ground");
		CONTROLLER.BatsmanHand = "right";
	}

	/// <summary>Puts the ball's spot on the pitch during the run-up, then presses the keys as the ball leaves the hand.</summary>
	static void Bowl (float spotX, params KeyCode[] keys)
	{
		while (GroundController.instance.action != 2)
			EngineHost.Frame ();
		GameObject.Find ("BowlingSpot").transform.position = new Vector3 (spotX, 0f, 3f);
		while (GroundController.instance.action != 3)
			EngineHost.Frame ();
		Press (keys);
	}

	static void Press (params KeyCode[] keys)
	{
		foreach (KeyCode key in keys) {
			EngineHost.PressKey (key);
			EngineHost.Frame ();
		}
	}

	static string Score => Host.Find ("scoreTxt").GetComponent<UILabel> ().text;

	static string Animation => Host.Find ("NumberTexture").GetComponent<UITexture> ().mainTexture.name;

	[Fact]
	public void LoftedStraightDriveTimedRightGoesForSix ()
	{
		StartMatch ();
		Bowl (0.5f);
		Random.InitState (100);
		Press (KeyCode.LeftShift, KeyCode.UpArrow);
		EngineHost.Run (6);
		Assert.Equal ("RUNS 6  WICKETS 0  BALLS 1", Score);
		Assert.Equal ("6", Animation);
		Assert.Equal (1, UserProfile.EM_Sixes);
	}

	[Fact]
	public void StraightDriveRunsAlongTheGroundForFour ()
	{
		StartMatch ();
		Bowl (0.5f, KeyCode.UpArrow);
		EngineHost.Run (10);
		Assert.Equal ("RUNS 4  WICKETS 0  BALLS 1", Score);
		Assert.Equal ("4", Animation);
		Assert.Equal (1, UserProfile.EM_Fours);
	}

	[Fact]
	public void MissedBallIsADotAndABlockScoresOnlyTheRunsRun ()
	{
		StartMatch ();
		Bowl (0.5f);
		EngineHost.Run (2.5f);
		Assert.Equal ("RUNS 0  WICKETS 0  BALLS 1", Score);
		Assert.Equal ("ingame", CONTROLLER.CurrentPage);

		Bowl (0.5f, KeyCode.DownArrow);
		EngineHost.Run (0.5f);
		Press (KeyCode.Space, KeyCode.Space, KeyCode.Space, KeyCode.Space, KeyCode.Space, KeyCode.Space);
		EngineHost.Run (6);
		Assert.Equal ("RUNS 1  WICKETS 0  BALLS 2", Score);
		Assert.Equal ("1", Animation);

		Bowl (0.5f, KeyCode.DownArrow);
		EngineHost.Run (0.5f);
		Press (KeyCode.Space);
		EngineHost.Run (2.7f);
		Press (KeyCode.Space); // the ball stops during the second run
		EngineHost.Run (6);
		Assert.Equal ("RUNS 3  WICKETS 0  BALLS 3", Score);
		Assert.Equal ("2", Animation);
	}

	[Fact]
	public void BallOnTheStumpsNotHitIsBowledAndTheSecondWicketEndsTheEndlessInnings ()
	{
		StartMatch ();
		Bowl (0f);
		EngineHost.Run (2.5f);
		Assert.Equal ("RUNS 0  WICKETS 1  BALLS 1", Score);
		Assert.Equal ("em-lostwicket", CONTROLLER.CurrentPage);
		Assert.True (Host.Find ("LostWicketUi").activeSelf);
		EndlessModeUiManager.instance.LostWicketEvents (new GameObject ("1_Close"));
		Assert.Equal ("ingame", CONTROLLER.CurrentPage);

		Bowl (0f);
		EngineHost.Run (4);
		Assert.Equal ("RUNS 0  WICKETS 2  BALLS 2", Score);
		Assert.True (Host.Find ("WicketObject").activeSelf);
		Assert.Equal ("gameoverpage", CONTROLLER.CurrentPage);
		Assert.Equal ("You have scored 0 runs\nfrom 2 balls.", Host.Find ("score").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void CoverDriveGoesToTheOffSideOfEitherHand ()
	{
		StartMatch ();
		Bowl (0.5f, KeyCode.RightArrow);
		EngineHost.Run (1);
		Assert.True (Host.Find ("Ball").transform.position.x < -5f);

		StartMatch ("left");
		Bowl (0.5f, KeyCode.RightArrow);
		EngineHost.Run (1);
		Assert.True (Host.Find ("Ball").transform.position.x > 5f);
	}

	[Fact]
	public void PauseStopsTheBallTakesNoKeyAndResumeGoesOn ()
	{
		StartMatch ();
		Bowl (0.5f);
		Host.Call ("GameModel.GamePaused", "true");
		Vector3 stopped = Host.Find ("Ball").transform.position;
		Press (KeyCode.UpArrow);
		EngineHost.Run (3);
		Assert.Equal (stopped, Host.Find ("Ball").transform.position);

		Host.Call ("GameModel.GamePaused", "false");
		EngineHost.Run (0.5f);
		Assert.NotEqual (stopped, Host.Find ("Ball").transform.position);
		EngineHost.Run (2);
		Assert.Equal ("RUNS 0  WICKETS 0  BALLS 1", Score);
	}
}
