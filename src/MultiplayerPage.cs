using UnityEngine;

/// <summary>
/// Multiplayer page of the MainMenu scene (lobby and rematch).
/// </summary>
public class MultiplayerPage : MonoBehaviour
{
	public void ShowMe (bool show)
	{
	}

	public void OpenLobbyForRematch ()
	{
	}

	public void ClickedBack ()
	{
	}
}
