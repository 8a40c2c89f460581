/*
 * Drives the main menu page and opens every other menu screen from it. Awake registers the static
 * instance, caches the camera and shows the page. Start waits 0.1 seconds before attaching
 * listeners. The page is shown and hidden by moving it between CONTROLLER.SHOWPOS and
 * CONTROLLER.HIDEPOS rather than by deactivating it. Other screens and popups are prefabs loaded
 * from Resources and instantiated on demand. Choosing a mode writes it into CONTROLLER, applies
 * any saved team list through XMLReader, and then either opens the instructions or asks whether to
 * resume saved progress.
 */
using UnityEngine;
using System.Collections;


public class SplashPage : MonoBehaviour
{

    /// <summary>
    /// Set in Awake so other pages can reach this page; TeamManagement uses it to reopen the
    /// instructions. A later SplashPage would overwrite it.
    /// </summary>
    public static SplashPage instance;

    /// <summary>
    /// Found by the object name "MainCamera" in Awake, so a camera object with another name is not
    /// picked up.
    /// </summary>
    Camera renderCamera;


    protected void Awake ()
    {
        
        instance = this;
        renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        // ShowMe runs in Awake, before Start, so CurrentPage, the page position and any pending
        // redirect to team management are handled before the first frame.
        ShowMe();

        // Nothing in this class sets this flag back to true.
        CONTROLLER.canPressBackBtn = false;
    }
    // Use this for initialization
    protected IEnumerator Start ()
    {
        AlignButtons();
        // Start is a coroutine so it can pause 0.1 seconds between aligning the buttons and
        // attaching listeners.
        yield return new WaitForSeconds(0.1f);
        addEventListener();

    }

    public void addEventListener()
    {
    }

    private void AlignButtons()
    {
        Vector2 screenPos = new Vector2(Screen.width, Screen.height);
        Vector3 newPos = new Vector3(0,0,0);
        // Projects the top-right screen corner into world space at depth -0.02 with the cached
        // camera; on a 1920x1080 screen the input point is (1920, 1080, -0.02).
        newPos = renderCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, -0.02f));

    }

    private void OpenFbLikePage()
    {
        Debug.Log("Opening ");
        Application.OpenURL("https://facebook.com/examplecricketgame");
    }

    public void GameModeSelected()
    {
    }


    /// <summary>
    /// Id 0 selects super over, 1 endless mode and 2 chase target; any other id changes only
    /// totalWickets.
    /// </summary>
    private void ModeSelected(int id)
    {
        string teamlist;

        if (id == 0)
        {
            CONTROLLER.gameMode = "superover";

            // A saved team list replaces the parsed teams before any later page reads them;
            // without the key the current team data stays as it is.
            if (PlayerPrefs.HasKey("superoverteamlist"))
            {
                teamlist = PlayerPrefs.GetString("superoverteamlist");
                XMLReader.ParseXML(teamlist);
            }

            // With no saved progress key the game starts fresh: the menu hides and the
            // instructions open. With the key, a Yes/No popup using action 0 asks whether to
            // resume.
            if (!PlayerPrefs.HasKey("SuperOverDetail"))
            {
                HideMe();
                ShowInstructionPage();
            }
            else
            {
                ShowYesNoDisplayMsg("Do you want to continue the last challenge?", 0);
            }
        }else if (id == 1)
        {
            CONTROLLER.gameMode = "endlessmode";
            // Endless mode skips the team list and instructions and loads the Ground scene
            // directly. The return also skips the totalWickets assignment below.
            Application.LoadLevelAsync("Ground");
            return;
        }else if (id == 2)
        {
            CONTROLLER.gameMode = "chasetarget";
            

            if (PlayerPrefs.HasKey("chasetargetteamlist"))
            {
                teamlist = PlayerPrefs.GetString("chasetargetteamlist");
                XMLReader.ParseXML(teamlist);
            }

            if (!PlayerPrefs.HasKey("ChaseTargetDetail"))
            {
                HideMe();
                ShowInstructionPage();
            }
            else
            {
                ShowYesNoDisplayMsg("Do you want to continue the last chase?", 0);
            }
        }

        // Reached for ids 0 and 2 and for unknown ids. TeamManagement then requires exactly
        // totalWickets + 1 selected players, which is 11 here.
        CONTROLLER.totalWickets = 10;
    }

    private void MenuSelected()
    {
    }

    private void ShowLeaderBoard()
    {
        // Ads are switched off before the leaderboard page is created.
        CONTROLLER.CanShowAd = false;

        HideMe();
        GameObject prefabGO = Resources.Load("Prefabs/LeaderBoard") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "LeaderBoard";
        // Full pages are placed at local z 1, popups at 0.4 and the splash page at -0.01. Relative
        // depth between these layers comes only from these values.
        tempGO.transform.localPosition = new Vector3(0, 0, 1);
    }

    private void ShowErrorPopup(string errorStr, int action)
    {
        GameObject prefabGO = Resources.Load("Prefabs/DisplayMsg") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "DisplayMsg";
        tempGO.transform.localPosition = new Vector3(0, 0, 0.4f);

        // The lookup by scene path depends on the new popup having just been renamed to
        // DisplayMsg.
        GameObject yesBtn = GameObject.Find("DisplayMsg/YesButton");
        GameObject noBtn = GameObject.Find("DisplayMsg/NoButton");

        // Only the Yes and No buttons are moved to local z -10, so this error popup is shown in
        // its two-button form.
        yesBtn.transform.localPosition = new Vector3(yesBtn.transform.localPosition.x, yesBtn.transform.localPosition.y, -10);
        noBtn.transform.localPosition = new Vector3(noBtn.transform.localPosition.x, noBtn.transform.localPosition.y, -10);

        DisplayMsg msgScript = tempGO.GetComponent<DisplayMsg>();
        // DisplayError is the single entry point for error, single-button and Yes/No popups; the
        // only difference between the three is which buttons were moved above.
        msgScript.DisplayError(errorStr, action);
    }

    public void ShowInstructionPage()
    {
        CONTROLLER.CanShowAd = false;

        GameObject modeInstructionPageGO = Resources.Load("Prefabs/ModeInstruction") as GameObject;

        GameObject modeInstructionPageTempGO = Instantiate(modeInstructionPageGO);
        modeInstructionPageTempGO.name = "ModeInstruction";
        modeInstructionPageTempGO.transform.localPosition = new Vector3(0, 0, 1);

    }

    public void ShowControlsPage()
    {
        CONTROLLER.CanShowAd = false;

        GameObject controlSelectionPageGO;
        // Only the exact string "standalone" selects the PC controls prefab. Every other platform
        // value gets the mobile prefab and sets controlPageKeyOrTouch to "touch".
        if (CONTROLLER.TargetPlatform == "standalone")
        {
            controlSelectionPageGO = Resources.Load("Prefabs/Controls_PC") as GameObject;
        }
        else
        {
            controlSelectionPageGO = Resources.Load("Prefabs/Controls_Mobile") as GameObject;
            CONTROLLER.controlPageKeyOrTouch = "touch";
        }


        GameObject controlSelectionPageTempGO = Instantiate(controlSelectionPageGO);
        controlSelectionPageTempGO.name = "Controls";
        controlSelectionPageTempGO.transform.localPosition = new Vector3(0, 0, 1);        
    }

    private void ShowSettingsPage()
    {
        CONTROLLER.CanShowAd = false;

        GameObject settingsPageGO = Resources.Load("Prefabs/Settings") as GameObject;

        GameObject settingsPageTempGO = Instantiate(settingsPageGO);
        settingsPageTempGO.name = "Settings";
        settingsPageTempGO.transform.localPosition = new Vector3(0, 0, 1);
    }


    private void ShowLoginPage()
    {

        GameObject loginPageGO = Resources.Load("Prefabs/LoginPage") as GameObject;

        GameObject loginPageTempGO = Instantiate(loginPageGO);
        loginPageTempGO.name = "LoginPage";
        loginPageTempGO.transform.localPosition = new Vector3(0, 0, 1);
    }

    private void ClearUserDetails()
    {
        // Resets the in-memory login to logged out (status 0, id "0", empty name). It also stores
        // status 0 and deletes the saved login details, so the next launch starts logged out too.
        CONTROLLER.LoginStatus = 0;
        CONTROLLER.UserID = "0";
        PlayerPrefs.SetInt("LoginStatus", CONTROLLER.LoginStatus);
        PlayerPrefs.DeleteKey("UserLoginDetails");
        CONTROLLER.UserName = string.Empty;
    }

    /// <summary>
    /// Single-button popup. Only OkButton is moved forward; ShowYesNoDisplayMsg moves the Yes and No
    /// buttons instead.
    /// </summary>
    private void ShowDisplayMsg(string str, int action)
    {
        GameObject prefabGO = Resources.Load("Prefabs/DisplayMsg") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "DisplayMsg";
        tempGO.transform.localPosition = new Vector3(0, 0, 0.4f);

        GameObject okBtn = GameObject.Find("DisplayMsg/OkButton");

        okBtn.transform.localPosition = new Vector3(okBtn.transform.localPosition.x, okBtn.transform.localPosition.y, -10);

        DisplayMsg msgScript = tempGO.GetComponent<DisplayMsg>();
        msgScript.DisplayError(str, action);
    }

    private void ShowYesNoDisplayMsg(string str, int action)
    {
        GameObject prefabGO = Resources.Load("Prefabs/DisplayMsg") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "DisplayMsg";
        tempGO.transform.localPosition = new Vector3(0, 0, 0.4f);

        GameObject yesBtn = GameObject.Find("DisplayMsg/YesButton");
        GameObject noBtn = GameObject.Find("DisplayMsg/NoButton");

        yesBtn.transform.localPosition = new Vector3(yesBtn.transform.localPosition.x, yesBtn.transform.localPosition.y, -10);
        noBtn.transform.localPosition = new Vector3(noBtn.transform.localPosition.x, noBtn.transform.localPosition.y, -10);



        DisplayMsg msgScript = tempGO.GetComponent<DisplayMsg>();
        msgScript.DisplayError(str, action);
    }

    private void PurchaseGame()
    {
        // The menu is hidden before the purchase page is created.
        HideMe();
        ShowInAppPage();
    }

    private void ShowInAppPage()
    {
        GameObject purchasePageGO = Resources.Load("Prefabs/InAppPage") as GameObject;

        GameObject purchasePageTempGO = Instantiate(purchasePageGO);
        purchasePageTempGO.name = "InAppPage";
        purchasePageTempGO.transform.localPosition = new Vector3(0, 0, 1);
    }


    void ToggleLoginButton()
    {
    }

    // Paid version
    public void UnlockFullVersion()
    {
        // The mute button is realigned only in the paid build and only when a GUIModel instance
        // exists; the buttons are realigned in every case.
        if (!CONTROLLER.isFreeVersion)
        {
            if (GUIModel.instance != null)
            {
                GUIModel.instance.AlignMuteBtn();
            }
        }
        AlignButtons();
    }

    public void ShowMe()
    {
        ResetButtons();
        CONTROLLER.CurrentPage = "splashpage";

        // A one-shot flag: it is cleared before the popup is shown, so the squad-change message
        // appears only once per setting.
        if (CONTROLLER.isupdatePopup)
        {
            CONTROLLER.isupdatePopup = false;
            ShowYesNoDisplayMsg("\nSYNORIX Squad had been changed. \n Incomplete match will be reset.", 0);
        }


        ToggleLoginButton();
        // Takes x and y from SHOWPOS but forces z to -0.01, matching the depth order used for the
        // other pages.
        gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -0.01f);

        UnlockFullVersion();

        CONTROLLER.pageIndex = 0;

        // Returning from either the super over level selection or the chase-target menu goes
        // straight to team management. tempCurrentPage is cleared first, so a later ShowMe does
        // not redirect again.
        if (CONTROLLER.tempCurrentPage == "SOLevelSelectionPage")
        {
            CONTROLLER.tempCurrentPage = string.Empty;
            HideMe();
            ShowTeamManagementPage();
        }

        if (CONTROLLER.tempCurrentPage == "CTMenuScreen")
        {
            CONTROLLER.tempCurrentPage = string.Empty;
            HideMe();
            ShowTeamManagementPage();
        }

    }

    private void ShowTeamManagementPage()
    {
        GameObject prefabGO = Resources.Load("Prefabs/TeamManagement") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "TeamManagement";
        tempGO.transform.localPosition = new Vector3(0, 0, 1);
    }

    private void ShowCTMainScreen()
    {
        CONTROLLER.levelSelection = false;

        // CONTROLLER.levelSelection is cleared above before this check.
        if (CTLevelSelectionPage.instance != null)      // If i am coming from the choose level page
        {
            CTLevelSelectionPage.instance.HideThis();       // simply hide the LevelSelecitonpage
        }


        // The menu screen is created only when no instance exists, which prevents duplicates. The
        // new object keeps the prefab's default position because no localPosition is set.
        if (CTMenuScreen.instance == null)
        {
            GameObject prefabGO = Resources.Load("Prefabs/CTMenuScreen") as GameObject;
            GameObject tempGO = Instantiate(prefabGO);
            tempGO.name = "CTMenuScreen";
        }
    }

    void ResetButtons()
    {

    }

    public void HideMe()
    {
        // Hiding only moves the page away; the object and its state stay alive, unlike
        // TeamManagement.HideMe, which destroys its page.
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }

}
