using UnityEngine;
using System.Collections;

/// <summary>
/// Main menu page of the MainMenu scene (coins display, online syncing).
/// </summary>
public class MainMenu : MonoBehaviour
{
	public void ShowMe (bool show)
	{
	}

	public void SetCoins ()
	{
	}

	public IEnumerator CheckNetworkAndInvokeOnlineSyncing ()
	{
		yield break;
	}

	public IEnumerator SyncUserDataBeforeClearing ()
	{
		yield break;
	}
}
