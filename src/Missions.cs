using UnityEngine;

/// <summary>
/// The mission being played in the Ground scene: its target and the stars earned.
/// </summary>
public class Missions : MonoBehaviour
{
	public static Missions instance;
	public int stars = 0;
	public string targetTxt = string.Empty;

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
