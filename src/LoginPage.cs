/*
 * Runs the e-mail login and sign-up screen. Awake registers the page as the static instance and
 * marks it current in CONTROLLER, and Start clears the shared e-mail and password. RegisterNow,
 * LoginNow and GetNewPassWord copy the typed labels into CONTROLLER statics through ReadTypedText.
 * Only when the e-mail passes VerifyEmailAddress do they start the matching request coroutine on
 * UnityPHPConnector; otherwise a DisplayMsg popup shows the error. HideMe destroys the page and
 * resets the sign-in and sign-up flags that Update reads each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Utils;


public class LoginPage : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so other scripts can reach the live page.
	/// </summary>
	public static LoginPage instance = null;

	public GameObject EmailHolder;
	public GameObject UNameHolder;
	public GameObject PasswordHolder;
	public GameObject RePasswordHolder;

	public GameObject ForgotPasswordGO;

	public GameObject SignInGO;
	public GameObject SignUpGO;

	
	
	public GameObject bg;
	public GameObject loginBg;
	
	private bool hidelogin;
	
	private Camera renderCamera;
	private Vector3 temploginBg = Vector3.one;
	
	protected void Awake(){
		instance = this;
		CONTROLLER.CurrentPage = "loginpage";
		renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
	}
	
	 /// <summary>
	 /// Listeners are added only after a 0.01 s wait, and hidelogin turns true 0.5 s after that;
	 /// HideMe sets it back to false.
	 /// </summary>
	 protected IEnumerator Start(){
		CONTROLLER.emailString = string.Empty;
		CONTROLLER.emailPassword = string.Empty;
		ClearInputTextField();
		yield return new WaitForSeconds(0.01f);
		addEventListener();
		CONTROLLER.pageIndex = 6;
		yield return new WaitForSeconds(0.5f);
		hidelogin = true;
		CONTROLLER.DebugStr += "LoginSignin:" + CONTROLLER.inLoginSignIn;
	}

	private void addEventListener() {
		Vector2 topRightPos = new Vector2(Screen.width, Screen.height);
		Vector3 topRightWorldPoint = new Vector3(0f,0f, 0f);
		topRightWorldPoint = renderCamera.ScreenToWorldPoint(new Vector3(topRightPos.x, topRightPos.y, -0.02f));
		if(CONTROLLER.loginPageIndex == 1){
		}
	}
	
	private void ClearInputTextField() {
	}
	
	private void TogglePage() {
		ClearInputTextField();
	}
	
	/// <summary>
	/// In the MainMenu scene the splash page returns; in any other scene the in-game background is
	/// hidden, and a game over screen is built only if none exists yet.
	/// </summary>
	private void GoToPreviousPage() {
		HideMe();
		if(Application.loadedLevelName == "MainMenu"){
			SplashPage.instance.ShowMe();
		} else {
			if(InGameBg.instance != null){
				InGameBg.instance.HideMe();
			}
			if(GameOverScreen.instance == null){
				GameModel.instance.ShowGameOverScreen();
			} else {
			}
		}
	}
	
	


	
	#region REQUESTTOROOT PHP

	public void GetRequestFromPHP() {
	}
	
	private void ForgotPassWordPage() {
	}
	
	public void RegisterNow() {
		// The coroutine runs on UnityPHPConnector, not on this page, so the request keeps going if
		// the page is destroyed.
		if(ReadTypedText())
			UnityPHPConnector.instance.StartCoroutine(UnityPHPConnector.instance.EmailRegister(CONTROLLER.emailString, CONTROLLER.UserName, CONTROLLER.emailPassword));
	}
	
	private void LoginNow() {
		if(ReadTypedText())
			UnityPHPConnector.instance.StartCoroutine(UnityPHPConnector.instance.EmailLogin(CONTROLLER.emailString, CONTROLLER.emailPassword));
	}
	
	private void GetNewPassWord() {
		if(ReadTypedText())
			UnityPHPConnector.instance.StartCoroutine(UnityPHPConnector.instance.ForgotPassWord(CONTROLLER.emailString));
	}

	/// <summary>
	/// Keeps the typed e-mail, name and password; false, with an error popup, when the e-mail is not valid.
	/// </summary>
	private bool ReadTypedText() {
		CONTROLLER.emailString = EmailHolder.GetComponent<UILabel>().text;
		CONTROLLER.UserName = UNameHolder.GetComponent<UILabel>().text;
		CONTROLLER.emailPassword = PasswordHolder.GetComponent<UILabel>().text;
		// All three values are stored before the check, so CONTROLLER keeps the typed text even
		// when false is returned.
		if(!VerifyEmailAddress(CONTROLLER.emailString)) {
			ShowErrorPopup("Please enter a valid email id.", 0);
			return false;
		}
		return true;
	}

	public bool VerifyEmailAddress(string address) {
		string[] emailParts = address.Split('@');
		if(emailParts.Length == 2) {
			string[] postAt = emailParts[1].Split('.');
			if(postAt.Length >= 2) {
				if(postAt[postAt.Length - 1].Length == 0){
					return false;
				} else {
					return true;
				}
			} else return false;
		} else return false;
	}
	
	public string RemoveFirstSpacesinUsername(string str) {
		if(str.Length > 0) {
		}
		return str;
	}
	
	public string RemoveSpacesinEmail(string str) {
		int strLength = str.Length;
		if(strLength <= 0) {
			return null;
		}
		for (int i = 0; i < strLength; i++) {
		}
		return str;
	}
	
	private void ShowErrorPopup(string str, int action){
		GameObject popupPrefab = Resources.Load("Prefabs/DisplayMsg") as GameObject;
		GameObject popup = Instantiate(popupPrefab);
		popup.name = "DisplayMsg";
		popup.transform.localPosition = new Vector3(0, 0, 0.4f);
		// The popup is renamed first so that these path lookups find its buttons, which are then
		// moved to z -10.
		GameObject yesButton = GameObject.Find("DisplayMsg/YesButton");
		GameObject noButton = GameObject.Find("DisplayMsg/NoButton");
		yesButton.transform.localPosition = new Vector3(yesButton.transform.localPosition.x,yesButton.transform.localPosition.y, -10.0f);
		noButton.transform.localPosition = new Vector3(noButton.transform.localPosition.x, noButton.transform.localPosition.y, -10.0f);

		DisplayMsg disp = popup.GetComponent<DisplayMsg>();
		disp.DisplayError(str, action);
	}
	
	
	public void HideMe(){
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		hidelogin = false;
		// Destroy takes effect at the end of the frame, so the earlier move to HIDEPOS hides the
		// page at once.
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
		CONTROLLER.DebugStr = CONTROLLER.DebugStr + CONTROLLER.inLoginSignIn + " :: " + CONTROLLER.inLoginSignUp + "\n";
		CONTROLLER.inLoginSignIn = false;
		CONTROLLER.inLoginSignUp = false;
	}
	
	#endregion
	
	private void Update(){
		if (CONTROLLER.inLoginSignIn){
		}
		if(CONTROLLER.inLoginSignUp){
		}
		// While a field is being edited, bg sits at the origin; otherwise it is parked at 20000,
		// 20000, out of view.
		if(CONTROLLER.textIsEditing){
			bg.gameObject.transform.localPosition = new Vector3(0,0,-0.5f);
		} else {
			bg.gameObject.transform.localPosition = new Vector3(20000f,20000f,-0.5f);
		} 
	}
}
