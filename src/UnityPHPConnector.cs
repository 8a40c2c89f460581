/*
 * Talks to the server at CONTROLLER.PHPbaseURL: each coroutine posts a WWWForm whose action field
 * names the request, shows a Preloader prefab until the reply arrives, and then either opens an
 * error popup or passes the reply text to an XMLReader method. Before that parsing,
 * XMLReader.UnityPHPConnector is pointed at this GameObject, and the public Response methods turn
 * an integer status into login-state saves or UI changes. Login and registration tie into score
 * sending: points that can't be sent without login details are parked in CONTROLLER.TempPoint and
 * sent again once a login succeeds outside the MainMenu scene.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class UnityPHPConnector : MonoBehaviour
{
		public static UnityPHPConnector instance;
		public TextAsset replyLoginXML;
		public TextAsset replyRegisterXML;
		public TextAsset LeaderBoardXML;
		GameObject NavigationBack;

		/// <summary>
		/// Stores the latest component as instance and, on the android target, adds a
		/// NavigationBack component to a new root object.
		/// </summary>
		protected void Awake ()
		{
				instance = this;
				// instantiate navigation back class

				XMLReader.UnityPHPConnector = this.gameObject;

				if (CONTROLLER.TargetPlatform == "android") {
						NavigationBack = new GameObject ();
						NavigationBack.name = "NavigationBack";
						NavigationBack.AddComponent<NavigationBack> ();
				}

				DontDestroyOnLoad (gameObject);

				Encryption.Initialize ();
		}
		// Use this for initialization
		protected void Start ()
		{
		}

		/// <summary>
		/// Must run through StartCoroutine. The request starts as soon as the WWW object is built,
		/// before the preloader appears, and the preloader is destroyed once the download finishes,
		/// whatever the outcome.
		/// </summary>
		public IEnumerator EmailLogin (string email, string password)
		{
				WWWForm form = new WWWForm ();
				form.AddField ("action", "login");
				form.AddField ("email", email);
				form.AddField ("password", password);
				WWW download = new WWW (CONTROLLER.PHPbaseURL, form);

				// Preloader			
				GameObject prefabGO = Resources.Load ("Prefabs/Preloader") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "Preloader";
				tempGO.transform.localPosition = new Vector3 (0, 0, 0.5f);
				PreloaderScreen _preloadMsg = tempGO.GetComponent<PreloaderScreen> ();
				_preloadMsg.UpdateLoadingTxt ("Connecting Server...");

				yield return download;

				if (tempGO != null) {
						Destroy (tempGO);
				}

				XMLReader.UnityPHPConnector = this.gameObject;				
				// Any non-null error string, even an empty one, counts as failure, as in the other
				// requests below; the internet flag then picks between the offline message and the
				// busy one.
				if (!string.IsNullOrEmpty (download.error) || download.error != null) {
						if (!CONTROLLER.internetIsAvailable) {
								ShowErrorPopup ("No internet connection found.", 5);

						} else {
								CONTROLLER.DebugStr += "Server Busy";
								ShowErrorPopup ("Server busy, please try again", 0);
						}
				} else {
						XMLReader.EmailLoginXML (download.text);
				}

		}

		/// <summary>
		/// Statuses -1, 0 and 2 show errors and 1 logs in; any other value does nothing. On success
		/// outside MainMenu, the score parked in CONTROLLER.TempPoint by SendPointsToPHP goes back
		/// through SendPointsToPHP.
		/// </summary>
		public void LoginResponse (int status)
		{
				if (status == -1) {
						ShowErrorPopup ("Server busy, please try again", 6);
				} else if (status == 0) {
						ShowErrorPopup ("User account does not exist. Please signup", 0);
				} else if (status == 1) {
						CONTROLLER.LoginStatus = 1;
						SavePlayerPrefs.SetLoginStatus ();
						SavePlayerPrefs.SaveUserLoginDetails ();

						if (Application.loadedLevelName == "MainMenu") {
								if (LoginPage.instance != null) {
										LoginPage.instance.HideMe ();
								}
								SplashPage.instance.ShowMe ();
						} else {
								SendPointsToPHP (CONTROLLER.TempPoint);
						}
				} else if (status == 2) {
						ShowErrorPopup ("The password you entered is incorrect.", 0);
				}
		}



		/// <summary>
		/// Same flow as EmailLogin, but a failed request always shows the busy message, whatever
		/// the internet state.
		/// </summary>
		public IEnumerator EmailRegister (string email, string username, string password)
		{
				WWWForm form = new WWWForm ();
				form.AddField ("action", "register");
				form.AddField ("email", email);
				form.AddField ("username", username);
				form.AddField ("password", password);

				WWW download = new WWW (CONTROLLER.PHPbaseURL, form);

				// Preloader			
				GameObject prefabGO = Resources.Load ("Prefabs/Preloader") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "Preloader";
				tempGO.transform.localPosition = new Vector3 (0, 0, 0.5f);
				PreloaderScreen _preloadMsg = tempGO.GetComponent<PreloaderScreen> ();
				_preloadMsg.UpdateLoadingTxt ("Connecting Server...");

				yield return download;

				if (tempGO != null) {
						Destroy (tempGO);
				}
				XMLReader.UnityPHPConnector = this.gameObject;				
				if (!string.IsNullOrEmpty (download.error) || download.error != null) {
						ShowErrorPopup ("Server busy, please try again", 6);
				} else {
						XMLReader.EmailRegisterXML (download.text);
				}
		}


		/// <summary>
		/// Only 1 and 2 are handled on their own; every other status, including -1, shows the
		/// connection error.
		/// </summary>
		public void RegisterResponse (int status)
		{
				if (status == 1) {
						CONTROLLER.LoginStatus = 1;
						SavePlayerPrefs.SetLoginStatus ();
						SavePlayerPrefs.SaveUserLoginDetails ();

						if (Application.loadedLevelName == "MainMenu") {
								if (LoginPage.instance != null) {
										LoginPage.instance.HideMe ();
								}
								SplashPage.instance.ShowMe ();
						} else {
								SendPointsToPHP (CONTROLLER.TempPoint);
						}
				} else if (status == 2) {
						ShowErrorPopup ("This email id already exists. Try a new email id.", 0);
				} else {
						ShowErrorPopup ("Connection error. Please try again.", 0);
				}
		}


		public IEnumerator ForgotPassWord (string email)
		{


            WWWForm form = new WWWForm ();
            form.AddField ("action", "forgot");
            form.AddField ("email", email);
            WWW download = new WWW (CONTROLLER.PHPbaseURL, form);

            // Preloader			
            GameObject prefabGO = Resources.Load("Prefabs/Preloader") as GameObject;
            GameObject tempGO = Instantiate(prefabGO);
            tempGO.name = "Preloader";
            tempGO.transform.localPosition = new Vector3(0, 0, 0.5f);
            PreloaderScreen _preloadMsg = tempGO.GetComponent<PreloaderScreen>();
            _preloadMsg.UpdateLoadingTxt("Connecting Server...");

            yield return download;
            // The WWW object itself is appended to the debug string before the preloader is
            // removed.
            CONTROLLER.DebugStr += "Download:" + download;

            if (tempGO != null)
            {
                Destroy(tempGO);
            }

            XMLReader.UnityPHPConnector = this.gameObject;				
            if (!string.IsNullOrEmpty(download.error) || download.error != null)
            {
                ShowErrorPopup("Server busy, please try again", 0);
            }
            else
            {
                XMLReader.ForgotPassWordXML(download.text);
            }
		}

		/// <summary>
		/// Statuses other than 1 and 2 fall through to the connection error.
		/// </summary>
		public void ForgotPassWordResponse (int status)
		{
				if (status == 1) {
						ShowErrorPopup ("Successfully changed your password. Your password has been sent to your mail id.", 0);
				} else if (status == 2) {
						ShowErrorPopup ("Your mail id does not matched to our database.", 0);
				} else {
						ShowErrorPopup ("Connection error. Please try again.", 0);
				}
		}



		/// <summary>
		/// Points are posted only when plain PlayerPrefs holds UserLoginDetails. Otherwise the
		/// value is kept in CONTROLLER.TempPoint and the background and login page open, so a later
		/// successful LoginResponse or RegisterResponse outside MainMenu can resend it. Example:
		/// 250 points with no key set TempPoint to 250, and nothing is posted yet.
		/// </summary>
		public void SendPointsToPHP (int points)
		{
				if (PlayerPrefs.HasKey ("UserLoginDetails")) {
						StartCoroutine (SendPoints (points));
				} else {
						CONTROLLER.TempPoint = points;
						ShowInGameBg ();
				}
		}

		/// <summary>
		/// The background is placed at z 1.01, just past the 1.0 of the login page opened next.
		/// </summary>
		void ShowInGameBg ()
		{
				//show ingame bg
				GameObject prefabGO = Resources.Load ("Prefabs/InGameBG") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "InGameBg";
				tempGO.transform.localPosition = new Vector3 (0, 0, 1.01f);
				ShowLoginPage ();
		}

		void ShowLoginPage ()
		{
				//show popup
				GameObject prefabGO = Resources.Load ("Prefabs/LoginPage") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "LoginPage";
				tempGO.transform.localPosition = new Vector3 (0, 0, 1.0f);
		}

		void ShowGameOverScreen ()
		{
				GameObject prefabGO = Resources.Load ("Prefabs/GameOver") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "GameOver";

		}

		#region "SendPoints"


		public IEnumerator SendPoints (int pointsEarned)
		{	
				// Random.Range with int bounds excludes the maximum, so the index runs from 1 to
				// 10. It is sent as keyvalue beside both the plain points and Encryption's result
				// for that index; for example, 250 points with index 4 post points=250, keyvalue=4
				// and the encrypted string.
				int ArrayIndex = UnityEngine.Random.Range (1, 11);	
				string EncryptedValue = Encryption.encryptPointsSystem (pointsEarned, ArrayIndex);
				WWWForm form = new WWWForm ();
				form.AddField ("action", "result");
				form.AddField ("uid", CONTROLLER.UserID);//int
				form.AddField ("points", pointsEarned);//int
				form.AddField ("epoint", EncryptedValue);//int
				form.AddField ("keyvalue", ArrayIndex);//int
				print ("Form :: " + form);
				WWW download = new WWW (CONTROLLER.PHPbaseURL, form);


				// Preloader
				GameObject tempGO = null;
				// A preloader appears only when a GameOverScreen exists and pointsSentFromGOScreen
				// is false; otherwise tempGO stays null and the cleanup below skips it.
				if (GameOverScreen.instance != null) {
						if (!GameOverScreen.instance.pointsSentFromGOScreen) {
								GameObject prefabGO = Resources.Load ("Prefabs/Preloader") as GameObject;
								tempGO = Instantiate (prefabGO);
								tempGO.name = "Preloader";
								tempGO.transform.localPosition = new Vector3 (0, 0, 0.5f);
								PreloaderScreen _preloadMsg = tempGO.GetComponent<PreloaderScreen> ();
								_preloadMsg.UpdateLoadingTxt ("Connecting Server...");
						}
				}

				yield return download;

				if (tempGO != null) {
						Destroy (tempGO);
				}

				XMLReader.UnityPHPConnector = this.gameObject;				
				if (!string.IsNullOrEmpty (download.error) || download.error != null) {
						ShowErrorPopup ("Server busy, please try again", 7);//Server issue
				} else {
						XMLReader.SendPointsXML (download.text);
				}
		}

		/// <summary>
		/// Status 1 hides whichever of the login page, background and retry popup exist, along with
		/// the game-over buttons; status 2 opens a retry popup; other values do nothing.
		/// </summary>
		public void SendPointsResponse (int status)
		{
				if (status == 1) {
						if (LoginPage.instance != null) {
								LoginPage.instance.HideMe ();
						}
						if (InGameBg.instance != null) {
								InGameBg.instance.HideMe ();
						}
						if (RetryPopup.instance != null) {
								RetryPopup.instance.HideMe ();
						}
						if (GameOverScreen.instance != null) {
								GameOverScreen.instance.HideButtons ();
						}
						// remove the connecting pop up 
				} else if (status == 2) {
						ShowRetryPopup ("No internet connection found");
				}
		}

		#endregion
#region "Leader Board"


		public IEnumerator RequestForLeaderBoard ()
		{
				WWWForm form = new WWWForm ();
				form.AddField ("action", "leaderboard");
				form.AddField ("userid", CONTROLLER.UserID);//int	
				CONTROLLER.DebugStr += "\nfORM:" + form;
				WWW download = new WWW (CONTROLLER.PHPbaseURL, form);

				// Preloader			
				GameObject prefabGO = Resources.Load ("Prefabs/Preloader") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "Preloader";
				tempGO.transform.localPosition = new Vector3 (0, 0, 0.5f);
				PreloaderScreen _preloadMsg = tempGO.GetComponent<PreloaderScreen> ();
				_preloadMsg.UpdateLoadingTxt ("Connecting Server...");

				yield return download;
         
				// The full reply text is logged as well; on success the same text goes to
				// XMLReader.LeaderBoardXML.
				CONTROLLER.DebugStr += "Download:" + download + "\nText:" + download.text;
				if (tempGO != null) {
						Destroy (tempGO);
				}
				XMLReader.UnityPHPConnector = this.gameObject;				
				if (!string.IsNullOrEmpty (download.error) || download.error != null) {
						if (!CONTROLLER.internetIsAvailable) {
								ShowErrorPopup ("No internet connection found.", 5);
		
						} else {
				
								ShowErrorPopup ("Server busy, please try again", 0);
						}
				} else {
						XMLReader.LeaderBoardXML (download.text);
				}
		}

		/// <summary>
		/// On status 1 the leaderboard hides its own preloader and lists the weekly board; values
		/// other than 1 and 2 do nothing.
		/// </summary>
		public void LeaderBoardResponse (int status)
		{
				if (status == 1) {
						if (LeaderBoard.instance != null) {
								LeaderBoard.instance.HidePreloader ();
								LeaderBoard.instance.ListUserNames ("weekly");
						}
						// remove the connecting pop up 
				} else if (status == 2) {
						ShowErrorPopup ("Connection Error.", 0);
				}
		}
		
#endregion
		#region "Popups"

		/// <summary>
		/// Builds a DisplayMsg popup at z 0.4 and hands it the message and action code. Yes and No
		/// are moved to z -10; for action 2 only, OK also goes to -10 and Skip and Retry to -0.04.
		/// Transform.Find returns null for a missing child, so each named button must exist in the
		/// prefab, or reading .gameObject throws.
		/// </summary>
		void ShowErrorPopup (string errorStr, int action)
		{
				GameObject prefabGO = Resources.Load ("Prefabs/DisplayMsg") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "DisplayMsg";
				tempGO.transform.localPosition = new Vector3 (0, 0, 0.4f);
				// The buttons are looked up under the new instance, so an older popup still open
				// keeps its own.
				GameObject yesButton = tempGO.transform.Find ("YesButton").gameObject;
				GameObject noButton = tempGO.transform.Find ("NoButton").gameObject;
				yesButton.transform.localPosition = new Vector3 (yesButton.transform.localPosition.x, yesButton.transform.localPosition.y, -10f);
				noButton.transform.localPosition = new Vector3 (noButton.transform.localPosition.x, noButton.transform.localPosition.y, -10f);
				DisplayMsg _DisplayMsg = tempGO.GetComponent<DisplayMsg> ();
				_DisplayMsg.DisplayError (errorStr, action);
				if (action == 2) {
						GameObject okButton = tempGO.transform.Find ("OkButton").gameObject;
						okButton.transform.localPosition = new Vector3 (okButton.transform.localPosition.x, okButton.transform.localPosition.y, -10f);
						GameObject skipButton = tempGO.transform.Find ("SkipButton").gameObject;
						GameObject retryButton = tempGO.transform.Find ("RetryButton").gameObject;
						skipButton.transform.localPosition = new Vector3 (skipButton.transform.localPosition.x, skipButton.transform.localPosition.y, -0.04f);
						retryButton.transform.localPosition = new Vector3 (retryButton.transform.localPosition.x, retryButton.transform.localPosition.y, -0.04f);
				}
		}

		/// <summary>
		/// Placed like the error popup, but the RetryPopup component receives only the message,
		/// with no action code.
		/// </summary>
		void ShowRetryPopup (string errorStr)
		{
				GameObject prefabGO = Resources.Load ("Prefabs/RetryPopup") as GameObject;
				GameObject tempGO = Instantiate (prefabGO);
				tempGO.name = "RetryPopup";
				tempGO.transform.localPosition = new Vector3 (0, 0, 0.4f);
				RetryPopup _RetryPopup = tempGO.GetComponent<RetryPopup> ();
				_RetryPopup.DisplayError (errorStr);
		}

		#endregion
}
