using UnityEngine;

/// <summary>
/// The mission being played in the Ground scene: its target and the stars earned.
/// </summary>
public class Missions : MonoBehaviour
{
	public static Missions instance;
	public int stars = 0;
	public string targetTxt = string.Empty;
	/// <summary>
	/// The runs the mission asks for, within CONTROLLER.totalOvers * 6 balls (GameModel ends the innings on them).
	/// </summary>
	public int targetRuns;

	void Awake ()
	{
		instance = this;
	}

	public string GetMissionDescText ()
	{
		return string.Empty;
	}

	public void ResetValues ()
	{
	}

	public void SetScoreTarget ()
	{
	}
}
