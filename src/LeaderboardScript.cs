using UnityEngine;

/// <summary>
/// Endless-mode leaderboard page of the MainMenu scene.
/// </summary>
public class LeaderboardScript : MonoBehaviour
{
	public static LeaderboardScript Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void Show ()
	{
	}

	public void Hide ()
	{
	}
}
