using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches the server's settings (ServerStatus) and update notice (AppUpdate) while the game
/// loads.
/// </summary>
public class ServerSettings : MonoBehaviour
{
	public static ServerSettings Instance;
	public bool _IsAdFetched = false;

	void Awake ()
	{
		Instance = this;
	}

	public IEnumerator FetchServerSettings ()
	{
		yield break;
	}

	public IEnumerator FetchAppUpdate ()
	{
		yield break;
	}
}
