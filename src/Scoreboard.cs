using UnityEngine;

/// <summary>
/// In-game score display of the Ground scene.
/// </summary>
public class Scoreboard : MonoBehaviour
{
	public static Scoreboard instance;

	void Awake ()
	{
		instance = this;
	}

	public void UpdateScoreCard ()
	{
	}

	public void TargetToWin ()
	{
	}

	public void ShowChallengeTitle ()
	{
	}

	public void Hide (bool hide)
	{
	}

	public void FadeThisObject (bool fade)
	{
	}

	public void ScreenPos ()
	{
	}
}
