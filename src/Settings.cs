/*
 * Runs a settings panel. On wake it remembers the current page and shows the panel. It then loads
 * the sound toggles, the gender highlight and the online-sync buttons from SettingsPrefs and
 * UserProfile, and shows a banner ad. Each toggle handler writes its change to SettingsPrefs and
 * saves at once through PlayerPrefsManager. Enabling or disabling sync sets previousState and
 * newState to the same value and starts a coroutine that re-reads the profile each second until
 * newState differs.
 */
using UnityEngine;
using System.Collections;

public class Settings : MonoBehaviour {
	
	public GameObject settingsUi;
	public UIToggle sfxToggle;
	public UIToggle musicToggle;
	public UIToggle genderToggle;
	public GameObject onlineSyncingEnable;
	public GameObject onlineSyncingDisable;
	public GameObject onlineSyncingBlocked;
	public GameObject[] nonSel;
	public UILabel[] titleVal;
	public string previousState = string.Empty;
	public string newState = string.Empty;

	void Awake(){
		ShowSettings();
	}
	
	public void ShowSettings(){
		
		//for the purpose to go back to the previous screen
		CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = "settingspage";
		
		NGUITools.SetActive(settingsUi,true);

		SetSettingsValue ();
		
		MoPubAndEventListener.Instance.showTheBannerAd();
	}

	public void HideSettings(){
		
		MoPubAndEventListener.Instance.hideTheBannerAd();
		MoPubAndEventListener.Instance.showTheInterestialAd();

		PlayerPrefsManager.SaveSettings ();

		// Restores the page saved in ShowSettings, so leaving the panel returns to the screen that
		// opened it.
		CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
		NGUITools.SetActive(settingsUi,false);
		
		// Removes the whole panel object, which also ends any CheckForStateChange coroutine still
		// running on this component.
		DestroyImmediate(gameObject);
	}

	public void SFX_OnChange(){
		// The toggle's value is stored and then passed unchanged to MuteSFX.
		SettingsPrefs.sfxState=sfxToggle.value;
		PlayerPrefsManager.SaveSettings ();
		SoundController.Instance.MuteSFX (SettingsPrefs.sfxState);
	}

	public void Music_OnChange(){
		SettingsPrefs.musicState=musicToggle.value;
		PlayerPrefsManager.SaveSettings ();
		SoundController.Instance.MuteMusic (SettingsPrefs.musicState);
	}

	public void Gender_OnChange(){
	}

	void SetSettingsValue(){
		sfxToggle.value = SettingsPrefs.sfxState;
		musicToggle.value = SettingsPrefs.musicState;

		// True matches the "Girl" button in Gender_Toggle: nonSel[0] is hidden, and titleVal[0]
		// gets white text with a dark outline while titleVal[1] gets the reverse.
		if(SettingsPrefs.selectedGender==true){
			NGUITools.SetActive(nonSel[0],false);
			NGUITools.SetActive(nonSel[1],true);
			
			titleVal[0].color = Color.white;
			titleVal[0].effectColor =new Color32(32,40,47,255);
			
			titleVal[1].color = new Color32(32,40,47,255);
			titleVal[1].effectColor =Color.white;
		}else{
			NGUITools.SetActive(nonSel[0],true);
			NGUITools.SetActive(nonSel[1],false);
			
			titleVal[1].color = Color.white;
			titleVal[1].effectColor =new Color32(32,40,47,255);
			
			titleVal[0].color = new Color32(32,40,47,255);
			titleVal[0].effectColor =Color.white;
		}

		// Outside the scene named MainMenu, only the blocked sync object is shown.
		if (Application.loadedLevelName != "MainMenu") {
			NGUITools.SetActive (onlineSyncingBlocked, true);
			NGUITools.SetActive (onlineSyncingEnable, false);
			NGUITools.SetActive (onlineSyncingDisable, false);
		} else {
			// An empty PlayerName counts as sync off, so the enable button shows and both states
			// become "disabled". Otherwise the disable button shows and both become "enabled".
			if (UserProfile.PlayerName == string.Empty) {
				NGUITools.SetActive (onlineSyncingBlocked, false);
				NGUITools.SetActive (onlineSyncingEnable, true);
				NGUITools.SetActive (onlineSyncingDisable, false);
				previousState = "disabled";
				newState = "disabled";
			} else {
				NGUITools.SetActive (onlineSyncingBlocked, false);
				NGUITools.SetActive (onlineSyncingEnable, false);
				NGUITools.SetActive (onlineSyncingDisable, true);
				previousState = "enabled";
				newState = "enabled";
			}
		}
	}

	public void Gender_Toggle(){
		// Picks the gender by the name of the clicked object. Any name other than "Girl" or "Boy"
		// changes nothing but still saves.
		if (UICamera.selectedObject.name == "Girl") {
			SettingsPrefs.selectedGender=true;
			
			NGUITools.SetActive(nonSel[0],false);
			NGUITools.SetActive(nonSel[1],true);
			
			titleVal[0].color = Color.white;
			titleVal[0].effectColor =new Color32(32,40,47,255);
			
			titleVal[1].color = new Color32(32,40,47,255);
			titleVal[1].effectColor =Color.white;
		} else if (UICamera.selectedObject.name == "Boy") {
			SettingsPrefs.selectedGender=false;
			
			NGUITools.SetActive(nonSel[0],true);
			NGUITools.SetActive(nonSel[1],false);
			
			titleVal[1].color = Color.white;
			titleVal[1].effectColor =new Color32(32,40,47,255);
			
			titleVal[0].color = new Color32(32,40,47,255);
			titleVal[0].effectColor =Color.white;
		}
		PlayerPrefsManager.SaveSettings ();
	}

	public void EnableOnlineSyncing () {
		// Setting both fields to the current state makes CheckForStateChange keep polling until
		// the profile reflects the change.
		previousState = "disabled";
		newState = "disabled";
		StartCoroutine ("CheckForStateChange");
		StartCoroutine (ScriptHandler.Instance.mainMenu.CheckNetworkAndInvokeOnlineSyncing ());
	}

	public void DisableOnlineSyncing () {
		previousState = "enabled";
		newState = "enabled";
		StartCoroutine ("CheckForStateChange");
		// With no coins earned or spent and the endless score already synced, the profile is
		// cleared at once. Otherwise the main menu syncs the data before clearing.
		if (UserProfile.EarnedCoins == 0 && UserProfile.SpentCoins == 0 && UserProfile.isEndlessModeScoreSynced == true) {
			UserProfile.ClearUserProfile ();
			ScriptHandler.Instance.ShowDisableOnlineSyncPopup ();
		} else {
			StartCoroutine (ScriptHandler.Instance.mainMenu.SyncUserDataBeforeClearing ());
		}
	}

	IEnumerator CheckForStateChange () {
		// Waits one second through CoroutineUtil before re-reading the profile.
		yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (1f));
		if (Application.loadedLevelName != "MainMenu") {
			NGUITools.SetActive (onlineSyncingBlocked, true);
			NGUITools.SetActive (onlineSyncingEnable, false);
			NGUITools.SetActive (onlineSyncingDisable, false);
		} else {
			if (UserProfile.PlayerName == string.Empty) {
				NGUITools.SetActive (onlineSyncingBlocked, false);
				NGUITools.SetActive (onlineSyncingEnable, true);
				NGUITools.SetActive (onlineSyncingDisable, false);
				newState = "disabled";
			} else {
				NGUITools.SetActive (onlineSyncingBlocked, false);
				NGUITools.SetActive (onlineSyncingEnable, false);
				NGUITools.SetActive (onlineSyncingDisable, true);
				newState = "enabled";
			}
		}

		// While the state is unchanged, it starts a fresh copy of itself by name, giving a
		// one-second polling loop.
		if (previousState == newState) {
			StartCoroutine ("CheckForStateChange");
		} else {
			// Once the state differs, the three sync objects are refreshed once more and polling
			// stops.
			if (Application.loadedLevelName != "MainMenu") {
				NGUITools.SetActive (onlineSyncingBlocked, true);
				NGUITools.SetActive (onlineSyncingEnable, false);
				NGUITools.SetActive (onlineSyncingDisable, false);
			} else {
				if (UserProfile.PlayerName == string.Empty) {
					NGUITools.SetActive (onlineSyncingBlocked, false);
					NGUITools.SetActive (onlineSyncingEnable, true);
					NGUITools.SetActive (onlineSyncingDisable, false);
				} else {
					NGUITools.SetActive (onlineSyncingBlocked, false);
					NGUITools.SetActive (onlineSyncingEnable, false);
					NGUITools.SetActive (onlineSyncingDisable, true);
				}
			}
		}
	}
}
