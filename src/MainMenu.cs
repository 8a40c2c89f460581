using UnityEngine;
using System.Collections;

/// <summary>
/// Main menu page of the MainMenu scene (coins display, online syncing).
/// </summary>
public class MainMenu : MonoBehaviour
{
	public GameObject mainMenuUi;
	public UILabel coinsLabel;

	public void ShowMe (bool show)
	{
		NGUITools.SetActive (mainMenuUi, show);
		if (show)
			SetCoins ();
	}

	public void SetCoins ()
	{
		coinsLabel.text = CONTROLLER.NumberSystem (UserProfile.Coins);
	}

	public IEnumerator CheckNetworkAndInvokeOnlineSyncing ()
	{
		yield return StartCoroutine (NetworkManager.Instance.CheckInternetConnection ());
		if (NetworkManager.Instance.IsNetworkConnected)
			ScriptHandler.Instance.ShowOnelineSync ();
		else
			ScriptHandler.Instance.ShowNoInternetPopup ();
	}

	/// <summary>
	/// The sync got through when it left no earned or spent coins behind.
	/// </summary>
	public IEnumerator SyncUserDataBeforeClearing ()
	{
		yield return StartCoroutine (PHPManager.Instance.UserSync ());
		if (NetworkManager.Instance.IsNetworkConnected && UserProfile.EarnedCoins == 0 && UserProfile.SpentCoins == 0) {
			UserProfile.ClearUserProfile ();
			ScriptHandler.Instance.ShowDisableOnlineSyncPopup ();
		} else
			ScriptHandler.Instance.ShowDisableOnlineSyncFailedPopup ();
	}
}
