/*
 * Drives the in-match pause panel. Showing it pauses the game model, shows the banner ad, picks
 * the endless or missions sub-panel and fills that sub-panel's labels. Hiding it hides the ad and
 * both sub-panels. Restart and home hide the panel and open a confirmation popup, and okButtonVal
 * records which action OK will carry out. OK then either resets match state and reloads the Ground
 * scene, or starts the quit coroutine. Cancel reopens the panel, and resume unpauses only after a
 * countdown finishes.
 */
using UnityEngine;
using System.Collections;

public class GamePauseScreen : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it refers to whichever instance ran Awake last.
	/// </summary>
	public static GamePauseScreen instance;
	private Vector3 temp;
	private BowlingSpot bowlingSpotScript;
	
	public UILabel	_HighScore;
	public UILabel	_RunsScored;
	public UILabel _BallsFaced;
	
	public UILabel _targetTxt;
	public UILabel _starsTxt;
	
	public UILabel _missionDesc;
	public UILabel _missionTitle;
	
	public GameObject pauseContainer;
	public GameObject endless;
	public GameObject missions;
	public GameObject bgIMG;
	
	public GameObject confirmationPopUp;
	public UILabel confirmationTxt;
	
	private GameObject tempGO;
	
	
	/// <summary>
	/// Stays -1 until restart sets 0 or home sets 1. Any value other than 0 sends both the popup
	/// text and OK down the quit path.
	/// </summary>
	private int okButtonVal = -1;
	//--------------------------------------------------------------
	//Awake
	//--------------------------------------------------------------
	protected void Awake() {
		instance = this;
		// Needs a GameObject named "BowlingSpot" in the scene at Awake, or GetComponent is called
		// on null.
		bowlingSpotScript = GameObject.Find("BowlingSpot").GetComponent<BowlingSpot>();
	}
	private void Update () {
	}
	
	//--------------------------------------------------------------
	//Delay()
	//--------------------------------------------------------------
	IEnumerator Delay() {
		// Acts only in the frame Escape goes down. If message page 4 is showing, it hides it and
		// waits 0.1 s before clearing canPressBackBtn.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			CONTROLLER.DebugStr += ":";
			CONTROLLER.DebugStr += "GamePause Screen:";
			if(DisplayMsg.instance != null) {	
				CONTROLLER.DebugStr = CONTROLLER.DebugStr + ":" + DisplayMsg.instance.requiredPageIndex;
				if(DisplayMsg.instance.requiredPageIndex == 4) {
					DisplayMsg.instance.HideMe();
					yield return new WaitForSeconds(0.1f);
				}
			}
			CONTROLLER.canPressBackBtn = false;
		}
	}
	
	//--------------------------------------------------------------
	//ShowDisplayMsg()
	//This function routine to display the message display panel
	//--------------------------------------------------------------
	private void ShowDisplayMsg(string errorStr, int action) {
		GameObject tempObj = Resources.Load("Prefabs/DisplayMsg") as GameObject;
		// Works as a toggle: one call creates the message panel and the next destroys it.
		if(tempGO == null) {
			tempGO = Instantiate(tempObj);
			tempGO.name = "DisplayMsg";
			tempGO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.4f);
			// The path lookup depends on the rename just above. It keeps the button's x and y and
			// sets its local z to -10.
			GameObject btn = GameObject.Find("DisplayMsg/OkButton");
			btn.transform.localPosition = new Vector3(btn.transform.localPosition.x, btn.transform.localPosition.y, -10.0f);
			DisplayMsg msg = tempGO.GetComponent<DisplayMsg>();
			msg.DisplayError(errorStr, action);	
		} else {
			Destroy(tempGO);
		}
	}
	
	//--------------------------------------------------------------
	//SetValues()
	//--------------------------------------------------------------
	private void SetValues(int caseType) {
		if(caseType == 0) {
			// A stored top score of 0 counts as no record yet, so with 42 runs scored the label
			// reads "Personal best: 42".
			if(UserProfile.EndlessModeTopScore == 0) {
				_HighScore.text =  "Personal best: " + CONTROLLER.currentMatchScores;
			} else {
				_HighScore.text =  "Personal best: " + UserProfile.EndlessModeTopScore;
			}
			_RunsScored.text = "Runs scored: " + CONTROLLER.currentMatchScores;
			_BallsFaced.text = "Balls Faced: " + CONTROLLER.currentMatchBalls;
		} else {	//missions mode case
			_missionDesc.text = string.Empty + Missions.instance.GetMissionDescText();
			_missionTitle.text = "GAME PAUSED";
			_targetTxt.text = string.Empty + Missions.instance.targetTxt;
			_starsTxt.text = string.Empty;
		}
	}
	
	private void Hide(bool hide) {
		if(hide) {
			MoPubAndEventListener.Instance.hideTheBannerAd();
			NGUITools.SetActive(endless, false);
			NGUITools.SetActive(missions, false);
		} else {
			MoPubAndEventListener.Instance.showTheBannerAd();
			CONTROLLER.CurrentPage = "gamepausepage";
			// Showing pauses the game, but hiding does not unpause it; only _ResumePressed does
			// that, after the countdown.
			GameModel.instance.GamePaused(true);
			// Any mode other than "endlessmode", not only "missionsmode", gets the missions panel.
			if(CONTROLLER.gameMode == "endlessmode") {
				NGUITools.SetActive(endless, true);
				NGUITools.SetActive(missions, false);
				SetValues(0);
			} else {
				NGUITools.SetActive(missions, true);
				NGUITools.SetActive(endless, false);
				SetValues(1);
			}
			
			// Only ever activated here, and Hide(true) leaves it active.
			NGUITools.SetActive(pauseContainer, true);
		}
	}
	
	
	
	private void ShowConfirmationPopUp() {
		NGUITools.SetActive(confirmationPopUp, true);
		if(okButtonVal == 0) {
			confirmationTxt.text = "Are you sure that you want to restart the match?\nYour progress will be lost if you restart.";
		} else {
			confirmationTxt.text = "Are you sure that you want to quit the match?\nYour progress will be lost if you quit.";
		}
	}
	
	
	
	
	
	
	public void ShowPauseMenu() {
		CONTROLLER.CurrentPage = "gamepausepage";
		Hide(false);
	}
	
	public void HidePauseMenu() {
		Hide(true);
	}
	
	
	public void RestartPressed() {
		HidePauseMenu();
		// Must be set before ShowConfirmationPopUp, which picks its text from this value.
		okButtonVal = 0;
		ShowConfirmationPopUp();
		CONTROLLER.CurrentPage = string.Empty;
	}
	
	
	public void HomePressed() {
		HidePauseMenu();
		okButtonVal = 1;
		ShowConfirmationPopUp();
		CONTROLLER.CurrentPage = string.Empty;
	}
	
	
	public void OkButtonPressed() {
		if(okButtonVal == 0) {
			CONTROLLER.currentMatchWickets = 0;
			CONTROLLER.CurrentPage = string.Empty;
			NGUITools.SetActive(bgIMG, true);
			GroundScriptHandler.Instance.ShowLoadingScreen();
			
			// A local x of 0 is taken to mean the animation screen is on view.
			if(AnimationScreen.instance.gameObject.transform.localPosition.x == 0.0f) {
				AnimationScreen.instance.Hide(true);
			}
				
			if(CONTROLLER.gameMode == "missionsmode") {
				Missions.instance.ResetValues();
				Missions.instance.SetScoreTarget();
			}		

			bowlingSpotScript.HideBowlingSpot();
			
			
			GameModel.instance.AnimationCompleted();
			
			GameModel.instance.ReStartGame();
			
			UserProfile.ExtraWicketCount = 0;
			
			// Match counters and mission targets are reset above, before the Ground scene starts
			// loading.
			Application.LoadLevelAsync("Ground");
		} else {
			NGUITools.SetActive(bgIMG, true);
			GroundScriptHandler.Instance.ShowLoadingScreen();
			CONTROLLER.CurrentPage = "mainmenupage";
			CONTROLLER.canPressBackBtn = false;
			
            // Quitting loads no scene here. The coroutine runs on this component, so it stops if
            // this object is disabled or destroyed.
            StartCoroutine(GameModel.instance.GameQuitted());
            GroundController.instance.stopAllAnimations();
		}
		// The popup closes on both the restart and the quit paths.
		NGUITools.SetActive(confirmationPopUp, false);
	}
	
	public void CancelButtonPressed() {
		// Re-pauses the game and refreshes the labels, since the pause panel was hidden when the
		// popup opened.
		ShowPauseMenu();
		CONTROLLER.CurrentPage = "gamepausepage";
		NGUITools.SetActive(confirmationPopUp, false);
	}
	
	
	public void ResumePressed() {
		HidePauseMenu();
		CONTROLLER.CurrentPage = string.Empty;
		StartCoroutine("_ResumePressed");
	}
	
	IEnumerator _ResumePressed() {
		// Waits until the nested countdown coroutine finishes before the game is unpaused.
		yield return StartCoroutine(Countdown.Instance.StartCountdown());
		GameModel.instance.GamePaused(false);
	}
}
