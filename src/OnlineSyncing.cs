using UnityEngine;
using System.Collections;

/// <summary>
/// Sign-in screen of the MainMenu scene (ScriptHandler.ShowOnelineSync): signs a new player up, or
/// mails a registered e-mail its passcode and signs in with it. It opens as it is created and
/// destroys itself on close.
/// </summary>
public class OnlineSyncing : MonoBehaviour {

	public static OnlineSyncing instance;

	public UILabel nameInput;
	public UILabel emailInput;
	public UILabel passcodeInput;
	public UILabel statusLabel;
	public GameObject passcodeUi;
	string pageFrom = string.Empty;
	string tempPageFrom = string.Empty;

	void Awake(){
		instance = this;
		ShowMe ();
	}

	public void ShowMe(){
		// The page is blanked as the popups blank it; both slots are kept here, so the page below
		// (Settings keeps its own in tempCurrentPage) and a popup over this screen lose nothing.
		pageFrom = CONTROLLER.CurrentPage;
		tempPageFrom = CONTROLLER.tempCurrentPage;
		CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = string.Empty;
		NGUITools.SetActive (passcodeUi, false);
		statusLabel.text = "SIGN UP WITH YOUR NAME AND E-MAIL.";
	}

	public void HideMe(){
		CONTROLLER.CurrentPage = pageFrom;
		CONTROLLER.tempCurrentPage = tempPageFrom;
		DestroyImmediate (gameObject);
	}

	public void ButtonEvent(){
		string selectedObjName = UICamera.selectedObject.name;
		if (selectedObjName == "SignUp")
			StartCoroutine (SignUp ());
		else if (selectedObjName == "SendPasscode")
			StartCoroutine (SendPasscode ());
		else if (selectedObjName == "SignIn")
			StartCoroutine (SignIn ());
		else if (selectedObjName == "Close")
			HideMe ();
	}

	IEnumerator SignUp(){
		yield return StartCoroutine (PHPManager.Instance.CreateUser (nameInput.text, emailInput.text));
		if (PHPManager.Instance.CreateUserType == 0) {
			SignedIn ();
		} else if (PHPManager.Instance.CreateUserType == 1) {
			NGUITools.SetActive (passcodeUi, true);
			statusLabel.text = "THIS E-MAIL IS ALREADY REGISTERED. GET ITS PASSCODE BY MAIL TO SIGN IN.";
		} else {
			statusLabel.text = "SIGN-UP FAILED. PLEASE TRY AGAIN.";
		}
	}

	IEnumerator SendPasscode(){
		yield return StartCoroutine (PHPManager.Instance.SendPasscode (emailInput.text));
		if (PHPManager.Instance.SendPasscodeType == 0)
			statusLabel.text = "THE PASSCODE IS SENT TO " + emailInput.text + ".";
		else if (PHPManager.Instance.SendPasscodeType == 1)
			statusLabel.text = "THIS E-MAIL IS NOT REGISTERED.";
		else
			statusLabel.text = "THE PASSCODE COULD NOT BE SENT. PLEASE TRY AGAIN.";
	}

	IEnumerator SignIn(){
		yield return StartCoroutine (PHPManager.Instance.FetchUser (emailInput.text, passcodeInput.text));
		if (PHPManager.Instance.FetchUserType == 0)
			SignedIn ();
		else if (PHPManager.Instance.FetchUserType == 1)
			statusLabel.text = "WRONG PASSCODE.";
		else if (PHPManager.Instance.FetchUserType == 2)
			statusLabel.text = "THIS E-MAIL IS NOT REGISTERED.";
		else
			statusLabel.text = "SIGN-IN FAILED. PLEASE TRY AGAIN.";
	}

	void SignedIn(){
		UserProfile.OnlineSyncingState = true;
		PlayerPrefsManager.SaveUserProfile ();
		// Run on PHPManager, as this screen is gone before the sync answers.
		PHPManager.Instance.StartCoroutine (PHPManager.Instance.UserSync ());
		ScriptHandler.Instance.mainMenu.SetCoins ();
		HideMe ();
	}
}
