/*
 * Routes the hardware back key to whichever screen is current. Each frame on Android or in the
 * editor, Update reads the shared page name in CONTROLLER and, depending on whether the MainMenu
 * or Ground scene is loaded, hides that screen, pauses or resumes play, or returns to the main
 * menu. CONTROLLER.canPressBackBtn gates every press, and most Ground branches clear it, so other
 * code must set it again before the next press is handled. The object survives scene loads, and
 * its private helpers instantiate prefabs from Resources for the preloader, the result screen and
 * the menu screens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using P31;

//This script is used for Android BackButton
public class NavigationBack : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake; if more than one copy wakes, the last one to run Awake is the one other
	/// scripts reach here.
	/// </summary>
	public static NavigationBack instance;

	/// <summary>
	/// Raised when back is pressed on the batting scorecard before any ball in slogover mode;
	/// nothing in this class clears it again.
	/// </summary>
	public bool escapeKeyPressed = false;
	/// <summary>
	/// Raised in the same scorecard case as escapeKeyPressed but for chasetarget mode, where no
	/// menu load is started here.
	/// </summary>
	public bool escapeinChase = false;

    
    protected void Awake(){
		instance = this;//Instant Referencing variable
		// Keeps this handler alive across the MainMenu and Ground scene loads, so one object
		// serves both scenes.
		DontDestroyOnLoad(gameObject);
	}
	

    protected void Update() {
		// On any platform value other than these two, the back key is ignored entirely.
		if (CONTROLLER.TargetPlatform == "android" || CONTROLLER.TargetPlatform == "editor")
        {
            if (Input.GetKeyDown(KeyCode.Escape) && CONTROLLER.canPressBackBtn)
            {

				Debug.Log("CONTROLLER.CurrentPage " + CONTROLLER.CurrentPage + "\nCONTROLLER.tempCurrentPage " + CONTROLLER.tempCurrentPage);
				// An empty page name means no screen claims the key (RetryPopup and the pause
				// resume branch clear it), and an existing preloader means the press is dropped.
				if (CONTROLLER.CurrentPage == string.Empty || PreloaderScreen.instance != null) {
					return;
				}

                //Mainmenu Instant
                if (Application.loadedLevelName == "MainMenu")
                {


                    // In the main menu each page just closes itself, except that mainmenupage
                    // opens the exit confirmation and exitgame closes it; none of these branches
                    // touch canPressBackBtn.
                    if (CONTROLLER.CurrentPage == "storepage")
                    {
                        ScriptHandler.Instance.storeScript.HideStore();
                    }
                    else if (CONTROLLER.CurrentPage == "helppage")
                    {
                        ScriptHandler.Instance.helpScript.HideHelp();
                    }
                    else if (CONTROLLER.CurrentPage == "r&spage")
                    {
                        ScriptHandler.Instance.randRScript.HideUi();
                    }
                    else if (CONTROLLER.CurrentPage == "settingspage")
                    {
                        ScriptHandler.Instance.settingScript.HideSettings();
                    }
                    else if (CONTROLLER.CurrentPage == "aboutpage")
                    {
                        ScriptHandler.Instance.aboutScript.HideAbout();
                    }
                    else if (CONTROLLER.CurrentPage == "leaderboardpage")
                    {
                        LeaderboardScript.Instance.Hide();
                    }
                    else if (CONTROLLER.CurrentPage == "missionspage")
                    {
                        ScriptHandler.Instance.HideMissionsMode();
                    }
                    else if (CONTROLLER.CurrentPage == "multiplayerpage")
                    {
                        ScriptHandler.Instance.multiplayerMode.ClickedBack();
                    }
                    else if (CONTROLLER.CurrentPage == "mainmenupage")
                    {
                        ScriptHandler.Instance.ShowGameExitPopup();
                    }
                    else if (CONTROLLER.CurrentPage == "exitgame")
                    {
                        ScriptHandler.Instance.HideGameExitPopup();
                    }

                }

                //Game Instant
                else if (Application.loadedLevelName == "Ground")
                {
                    if (CONTROLLER.CurrentPage == "quitconfirm") {
						// Dismisses the quit confirmation and returns at once, so the scorecard
						// tail below is never reached from here.
						DisplayMsg.instance.HideMe();
						CONTROLLER.canPressBackBtn = false;
						return;

					}

                    else if (CONTROLLER.CurrentPage == "SOLevelSelectionPage")
                    {
                        CONTROLLER.canPressBackBtn = false;
						// The page the menu load started from is recorded before the scene
						// changes.
						CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
                        CONTROLLER.totalWickets = 10;
                        StartCoroutine(LoadMainMenu());
                    }


                    //if on StorePage
                    else if (CONTROLLER.CurrentPage == "storepage")
                    {

                        Store.instance.HideStore();
                    }

                    else if (CONTROLLER.CurrentPage == "SuperOverLevelInfo")
                    {
                        CONTROLLER.canPressBackBtn = false;
                        Debug.Log("LevelId:" + CONTROLLER.LevelId);
                        // The flag is set before the result screen is instantiated and the level
                        // info screen destroyed.
                        CONTROLLER.backinSOLevelInfo = true;

                        ShowSuperOverResult();
                        SuperOverLevelInfo.instance.DestroyMe();
                    }
                    else if (CONTROLLER.CurrentPage == "CTMenuScreen")
                    {
                        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
                        StartCoroutine(LoadMainMenu());
                        CONTROLLER.canPressBackBtn = false;
                    }
                    else if(CONTROLLER.CurrentPage == "ingame") {
						// In multiplayer the back key never pauses; in other modes the game is
						// paused and the pause menu shown.
						if (CONTROLLER.gameMode != "multiplayer") {
							GameModel.instance.GamePaused(true);
							GamePauseScreen.instance.ShowPauseMenu();
						}
                    }
                    else if (CONTROLLER.CurrentPage == "gamepausepage")
                    {
						// The page is cleared before resuming, so a second press before another
						// screen sets a page returns early at the empty check.
						CONTROLLER.CurrentPage = string.Empty;
                        GamePauseScreen.instance.ResumePressed();

                    }
                    else if (CONTROLLER.CurrentPage == "loginpage" && !CONTROLLER.errorPopup)
                    {
						// Reached only while no error popup is up; the game over screen is created
						// only if one does not already exist.
						LoginPage.instance.HideMe();

						if (InGameBg.instance != null){
							InGameBg.instance.HideMe();
						}

						if(GameOverScreen.instance == null){
							GameModel.instance.ShowGameOverScreen();
                        }
                        CONTROLLER.canPressBackBtn = false;

                    }
                    else if (CONTROLLER.CurrentPage == "superchasesublevelselectionpage")
                    {
                        ShowCTMainScreen();
                        CONTROLLER.canPressBackBtn = false;
                    }
                    else if (CONTROLLER.CurrentPage == "settingspage") {
                        SettingsPage.instance.HideMe();

                        // InGameBg.instance is used here without the null check the login branch
                        // has, so the background must exist whenever this page is open in Ground.
                        InGameBg.instance.HideMe();
                        GameModel.instance.GamePaused(true);
                        CONTROLLER.canPressBackBtn = false;
                    }
                    else if (CONTROLLER.CurrentPage == "helppage") {
						ModeInstructionPage.instance.HideMe();

						InGameBg.instance.HideMe();
						GameModel.instance.GamePaused(true);
						CONTROLLER.canPressBackBtn = false;
					}
                    else if (CONTROLLER.CurrentPage == "battingscorecard")
                    {
                        // Three cases: while paused the card just closes; before the first ball of
                        // an unpaused match it closes and shows the UI animation; otherwise a set
                        // detail flag quits the game. canPressBackBtn is cleared after any of
                        // them.
                        if (GameModel.isGamePaused)
                        {
							BattingScoreCard.instance.HideMe();
							GameModel.instance.GamePaused(true);
							CONTROLLER.canPressBackBtn = false;
                        }
                        else if (CONTROLLER.currentMatchBalls == 0 && !GameModel.isGamePaused) {
                            BattingScoreCard.instance.HideMe();
                            GameModel.instance.CanShowBattingScoreCard = false;
                            ShowUIAnimation();
							// slogover goes straight back to the menu, while chasetarget only
							// raises escapeinChase and stays in the scene.
							if (CONTROLLER.gameMode == "slogover")
							{
								escapeKeyPressed = true;
								StartCoroutine (LoadMainMenu ());
							}
							if (CONTROLLER.gameMode == "chasetarget")
							{
								escapeinChase = true;

							}
                        }
                        else if (CONTROLLER.isSuperOverDetail){
							StartCoroutine(GameModel.instance.GameQuitted());
							GroundController.instance.stopAllAnimations();
                        }
                        else if (CONTROLLER.isSlogOverDetail){
							StartCoroutine(GameModel.instance.GameQuitted());
							GroundController.instance.stopAllAnimations();
	                    }
                        else if (CONTROLLER.isSuperChaseDetail){
							StartCoroutine(GameModel.instance.GameQuitted());
							GroundController.instance.stopAllAnimations();
		                }
						CONTROLLER.canPressBackBtn = false;
                    }
                }
            }
        }
    }

    private void ShowUIAnimation()
    {
        // Creates the animation only when none exists, so repeated presses do not stack copies.
        if (UIAnimation.instance == null)
        {
            GameObject prefab = Resources.Load("Prefabs/UIAnimation") as GameObject;
            Instantiate(prefab);
        }
    }

    private IEnumerator LoadMainMenu()
    {
        // Shows the preloader, then after one second shows the loading screen and starts the
        // MainMenu load asynchronously without waiting on it.
        GameObject prefabGO = Resources.Load("Prefabs/Preloader") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "Preloader";
        tempGO.transform.localPosition = new Vector3(0, 0, 0.4f);

        yield return new WaitForSeconds(1.0f);
		GroundScriptHandler.Instance.ShowLoadingScreen();
        Application.LoadLevelAsync("MainMenu");
    }
    
    private void ShowSuperOverResult()
    {
        GameObject prefab = Resources.Load("Prefabs/SuperOverResult") as GameObject;
        GameObject tempGo = Instantiate(prefab);
        tempGo.name = "SuperOverResult";
    }

    private void ShowCTMainScreen()
    {
        Debug.Log("ShowLevelscreen");
        // Any open chase level selection page is hidden before a fresh menu screen is created.
        if(CTLevelSelectionPage.instance != null)
        {
            CTLevelSelectionPage.instance.HideThis(); 
        }
        GameObject prefab = Resources.Load("Prefabs/CTMenuScreen") as GameObject;
        GameObject tempGo = Instantiate(prefab);
        tempGo.name = "CTMenuScreen";
    }

    /// <summary>
    /// Toggles the leave confirmation. With no object named DisplayMsg it builds one showing only
    /// Yes and No; with one present it destroys it and clears errorPopup. Back presses are disabled
    /// afterwards either way.
    /// </summary>
    public void ShowDisplayMsg()
    {
        GameObject tempGO = GameObject.Find("DisplayMsg");
        if (tempGO == null)
        {
            string permissionMsg = "Are you sure you want to leave Chepauk?";
            int tempError = -1;
            GameObject prefabGO = Resources.Load("Prefabs/DisplayMsg") as GameObject;
            tempGO = Instantiate(prefabGO);
            tempGO.name = "DisplayMsg";
            tempGO.transform.localPosition = new Vector3(0, 0, 0.4f);
            // Children are found by path, so these lookups depend on the child names inside the
            // DisplayMsg prefab.
            GameObject yesBtn = GameObject.Find("DisplayMsg/YesButton");
            GameObject noBtn = GameObject.Find("DisplayMsg/NoButton");
            GameObject okBtn = GameObject.Find("DisplayMsg/OkButton");
            GameObject skipBtn = GameObject.Find("DisplayMsg/SkipButton");
			GameObject retryBtn = GameObject.Find("DisplayMsg/RetryButton");

            okBtn.transform.localPosition = CONTROLLER.HIDEPOS;
            skipBtn.transform.localPosition = CONTROLLER.HIDEPOS;
			retryBtn.transform.localPosition = CONTROLLER.HIDEPOS;

            // Only z changes, keeping Yes and No at their prefab x and y while setting their depth
            // to -0.04.
            yesBtn.transform.localPosition = new Vector3(yesBtn.transform.localPosition.x, yesBtn.transform.localPosition.y, -0.04f);
            noBtn.transform.localPosition = new Vector3(noBtn.transform.localPosition.x, noBtn.transform.localPosition.y, -0.04f);

            DisplayMsg _scriptdisplayMsg = tempGO.GetComponent<DisplayMsg>();
            _scriptdisplayMsg.DisplayError(permissionMsg, tempError);
        }
        else
        {
            CONTROLLER.errorPopup = false;
            Destroy(tempGO);
        }

        CONTROLLER.canPressBackBtn = false;
    }
}
