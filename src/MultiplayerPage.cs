using UnityEngine;

/// <summary>
/// Multiplayer page of the MainMenu scene (lobby and rematch). Opens once ServerManager has
/// connected; a failed connection shows the server-disconnected popup.
/// </summary>
public class MultiplayerPage : MonoBehaviour
{
	public GameObject multiplayerUi;
	public GameObject lobby;

	void Awake ()
	{
		ServerManager.OnConnected += Connected;
		ServerManager.OnDisconnected += Disconnected;
	}

	void OnDestroy ()
	{
		ServerManager.OnConnected -= Connected;
		ServerManager.OnDisconnected -= Disconnected;
	}

	void Connected ()
	{
		ScriptHandler.Instance.HideLoadingScreen ();
		ScriptHandler.Instance.ShowMultiplayerMode ();
	}

	// "closed" comes from leaving the page; any other reason means the connection failed.
	void Disconnected (string reason)
	{
		if (reason == "closed")
			return;
		ScriptHandler.Instance.HideLoadingScreen ();
		ScriptHandler.Instance.ShowServerDisconnectedPopup ();
	}

	public void ShowMe (bool show)
	{
		NGUITools.SetActive (multiplayerUi, show);
		if (!show)
			NGUITools.SetActive (lobby, false);
	}

	public void OpenLobbyForRematch ()
	{
		NGUITools.SetActive (lobby, true);
	}

	public void ClickedBack ()
	{
		ScriptHandler.Instance.HideMultiplayerMode ();
	}
}
