using UnityEngine;
using System.Collections;

/// <summary>
/// Checks whether the game server can be reached before a request is sent.
/// </summary>
public class NetworkManager : MonoBehaviour
{
	public static NetworkManager Instance;

	public bool IsNetworkConnected { get; private set; }

	void Awake ()
	{
		Instance = this;
	}

	public IEnumerator CheckInternetConnection ()
	{
		WWW download = new WWW (PHPManager.Instance.GetPHPURL);
		yield return download;
		IsNetworkConnected = string.IsNullOrEmpty (download.error);
	}
}
