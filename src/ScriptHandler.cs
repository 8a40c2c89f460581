/*
 * Runs the main-menu scene. It routes menu button clicks by the clicked object's name and checks
 * the app version, server maintenance, sign-in and network state before online features open. It
 * opens and closes popups and the landing-page ad banners. Most popups move CONTROLLER.CurrentPage
 * into the single shared slot CONTROLLER.tempCurrentPage and clear it while they are up; their
 * Hide methods put it back. The online-sync popups use the private pageFrom field instead. Network
 * checks run as coroutines that wait for NetworkManager before branching. A looping coroutine
 * keeps the earn-coins button and the banner ad in step with video availability.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ScriptHandler : MonoBehaviour
{
    public GameObject UiRoot;
    public GameObject OnlineSyncingPrefab;
    public GameObject SettingsPrefab;
    public GameObject HelpPrefab;
    public GameObject AboutPrefab;
    public GameObject StorePrefab;
    public GameObject RateReviewPrefab;
    public MainMenu mainMenu;
    public MissionsMode missionsMode;
    public MultiplayerPage multiplayerMode;

    public GameObject loadingScreen;
    public GameObject noInternetPopup;
    public GameObject noPlayersFoundPopup;
    public GameObject roomNotFoundError;
    public GameObject gameAbandonedPopup;
    public GameObject noCoinsPopup;
    public GameObject duplicatePlayerPopup;
    public GameObject serverDisconnectedPopup;
    public GameObject disableOnlineSyncPopup;
    public GameObject disableOnlineSyncFailed;
    public GameObject infoPopUp;
    public GameObject leaguePopUp;
    public GameObject signInWarningPopUp;
    public GameObject serverMaintenancePopup;
    public GameObject gameUpdatePopup;
    public UILabel gameUpdateTitle;
    public UILabel gameUpdateContent;

    public UILabel gameAbandonedPopupLabel;
    public UILabel roonNotFoundErrorText;
    public UIToggle genderMToggle;
    public UIToggle genderFToggle;

    public Settings settingScript;
    public About aboutScript;
    public Help helpScript;
    public RateAndReview randRScript;
    public Store storeScript;

    public GameObject gameExitPopup;

    public GameObject stadiumCamera;
    public GameObject stadiumBackground;
    public GameObject uiBackground;

    public UILabel EarnFreeCoinsValue;
    public GameObject EarnFreeCoins;
    public GameObject EarnFreeCoinsDisabled;
    public UITable MainMenuTopButtons;
    public GameObject EarnFreeCoinsPopup;

    #region AD BANNERS

    [Header("Landing Page Ad Banner Widgets")]
    public UIWidget LandingPageAdBannerWidget_01;
    public UIWidget LandingPageAdBannerWidget_02;

    [Header("Landing Page Ad Banner Textures")]
    public UIWidget LandingPageAdBannerTexture_01;
    public UIWidget LandingPageAdBannerTexture_02;

    [Header("Landing Page Ad Banner Labels")]
    public UILabel LandingPageAdBannerLabel_01;
    public UILabel LandingPageAdBannerLabel_02;

    [Header("Landing Page Ad Banner Fb Native")]
    public UIWidget LandingPageAdBannerFb_01;
    public UIWidget LandingPageAdBannerFb_02;

    #endregion

    /// <summary>
    /// Set by the first Start only, so later instances leave it pointing at the first one.
    /// </summary>
    private static ScriptHandler _instance = null;
    public static ScriptHandler Instance { get { return _instance; } }

    /// <summary>
    /// Remembers which mode ("missions", "endless" or "multiplayer") the player picked before the
    /// sign-in warning, so ContinueWithoutSigningIn can open it.
    /// </summary>
    public string pageString = string.Empty;
    /// <summary>
    /// Saved page for the two online-sync popups, kept apart from CONTROLLER.tempCurrentPage.
    /// </summary>
    private string pageFrom = string.Empty;
    private void Start()
    {
        if (_instance == null)
        {
            _instance = this;

            // Only the first instance shows the menu, starts the user sync and runs the
            // leaderboard and update checks.
            ShowMainMenu();
            StartCoroutine(PHPManager.Instance.UserSync());

            // Pushes the local endless-mode top score when it differs from the online score, the
            // player has a non-zero id and the top score is non-zero.
            if (UserProfile.EndlessModeOnlineScore != UserProfile.EndlessModeTopScore && UserProfile.PlayerId != 0 && UserProfile.EndlessModeTopScore !=0)
            {
                StartCoroutine(PHPManager.Instance.SetLeaderboardScore(UserProfile.EndlessModeTopScore));
            }

            // The popup appears only while the count is even. Incrementing makes it odd, so this
            // check passes again only if the count changes back.
            if (AppUpdate.LatestVersion > AppInfo.VersionCode && AppUpdate.AppUpdatePopupCount % 2 == 0)
            {
                ShowGameUpdatePopup();
                AppUpdate.AppUpdatePopupCount++;
            }

        }
        // This check sits outside the instance check, so it runs on every Start. Room type 2
        // reopens the multiplayer lobby for a rematch in place of the main menu. LoadGroundScene
        // clears that value.
        if (Multiplayer.roomType == 2)
        {
            HideMainMenu();
            ShowMultiplayerMode();
            multiplayerMode.OpenLobbyForRematch();
        }
    }
    /// <summary>
    /// Offers the online-sync screen only when the player has no name, cloud sync may be shown and
    /// the internet check succeeds.
    /// </summary>
    public IEnumerator CheckOnlineSyncing()
    {
        if (UserProfile.PlayerName == string.Empty && UserProfile.ShowCloudSync)
        {
            yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());
            if (NetworkManager.Instance.IsNetworkConnected)
                ShowOnelineSync();
        }
    }
    public void ButtonClicked()
    {
        // Dispatch uses the NGUI selected object's name. A name that matches no branch does
        // nothing.
        string ButtonName = UICamera.selectedObject.name;

        if (ButtonName == "MissionsMode")
        {
            if (UserProfile.PlayerName == string.Empty)//if User is not signed in
            {
                pageString = "missions";
                CONTROLLER.CurrentPage = string.Empty;
                NGUITools.SetActive(signInWarningPopUp, true);
            }
            else
            {
                ShowMissionsMode();
            }
        }
        else if (ButtonName == "Multiplayer")
        {
            // Sets pageString but shows no warning here. ConnectToMultiplayer opens the
            // online-sync screen when the name is empty.
            if (UserProfile.PlayerName == string.Empty)//if User is not signed in
            {
                pageString = "multiplayer";
            }
            // The version check comes before the maintenance check, so an outdated app sees only
            // the update popup.
            if (!AppUpdate.CanUserPlay)//if version is lower than live version
            {
                ShowGameUpdatePopup();
                return;
            }
            if (ServerStatus.IsMaintenance)//if server is in maintenance
            {
                ShowServerMaintenancePopup();
                return;
            }

            StartCoroutine(ConnectToMultiplayer());
        }
        else if (ButtonName == "EndlessMode")
        {
            if (UserProfile.PlayerName == string.Empty)//if User is not signed in
            {
                pageString = "endless";
                CONTROLLER.CurrentPage = string.Empty;
                NGUITools.SetActive(signInWarningPopUp, true);
            }
            else
            {
                // The saved endless score is loaded before the scene switch.
                // ContinueWithoutSigningIn repeats the same pair of calls.
                PlayerPrefsManager.LoadEndlessModeScore();
                StartEndlessMode();
            }
        }
        else if (ButtonName == "Leaderboard")
        {
            if (!AppUpdate.CanUserPlay)//if version is lower than live version
            {
                ShowGameUpdatePopup();
                return;
            }
            if (ServerStatus.IsMaintenance)//if server is in maintenance
            {
                ShowServerMaintenancePopup();
                return;
            }
            StartCoroutine(ConnectToLeaderboard());
        }
        else if (ButtonName == "Store")
        {
            StartCoroutine(ConnectToStore());
        }
        else if (ButtonName == "RateAndShare")
        {
            // Each of these four branches adds a new copy of its prefab under UiRoot and keeps the
            // new copy's component in the matching field.
            CONTROLLER.canPressBackBtn = true;
            GameObject tempGO = NGUITools.AddChild(UiRoot, RateReviewPrefab);
            randRScript = tempGO.GetComponent<RateAndReview>();
        }
        else if (ButtonName == "About")
        {
            CONTROLLER.canPressBackBtn = true;
            GameObject tempGO = NGUITools.AddChild(UiRoot, AboutPrefab);

            aboutScript = tempGO.GetComponent<About>();
        }
        else if (ButtonName == "Settings")
        {
            CONTROLLER.canPressBackBtn = true;
            GameObject tempGO = NGUITools.AddChild(UiRoot, SettingsPrefab);
            settingScript = tempGO.GetComponent<Settings>();
        }
        else if (ButtonName == "Help")
        {
            CONTROLLER.canPressBackBtn = true;
            GameObject tempGO = NGUITools.AddChild(UiRoot, HelpPrefab);

            helpScript = tempGO.GetComponent<Help>();
        }
        else if (ButtonName == "fblike")
        {
            AnalyticsController.LogEvent("Menu", "Facebook"); Application.OpenURL("https://social.example/cricketgame/");
        }
        else if (ButtonName == "EarnCoins")
        {
            // The first provider's rewarded video plays when it is ready; otherwise
            // WatchVideoScript shows its own.
            if (MoPubAndEventListener.Instance.isRewardedReadyToPlay())
            {
                Debug.Log("Mopub Reward");
                MoPubAndEventListener.Instance.showTheRewardedVideo();
            }
            else
            {
                Debug.Log("Unity Reward");
                WatchVideoScript.Instance.ShowRewardedAd();
            }
            
        }
        else if (ButtonName == "ADBanner_01")
        {
            // Opens and logs the first in-house ad only when the list has an entry and its URL is
            // non-empty. A fixed store link opens only when the list is empty.
            if (ServerStatus.InHouseAds.Count > 0 && ServerStatus.InHouseAds[0].URL != string.Empty)
            {
                Application.OpenURL(ServerStatus.InHouseAds[0].URL);

                if (GoogleMobileAnalytics.instance != null)
                {
                    GoogleMobileAnalytics.instance.LogEvent(ServerStatus.InHouseAds[0].CODE, "Click_", ServerStatus.InHouseAds[0].NAME);
                }
            }
            else if (ServerStatus.InHouseAds.Count < 1)
            {
                Application.OpenURL("https://store.example/apps/carrom");
            }
        }
        else if (ButtonName == "ADBanner_02")
        {
            // Needs at least two entries for the second ad. The fallback link opens only when the
            // list is empty, so with exactly one entry this click does nothing.
            if (ServerStatus.InHouseAds.Count > 1 && ServerStatus.InHouseAds[1].URL != string.Empty)
            {
                Application.OpenURL(ServerStatus.InHouseAds[1].URL);

                if (GoogleMobileAnalytics.instance != null)
                {
                    GoogleMobileAnalytics.instance.LogEvent(ServerStatus.InHouseAds[1].CODE, "Click_", ServerStatus.InHouseAds[1].NAME);
                }
            }
            else if (ServerStatus.InHouseAds.Count < 1)
            {
                Application.OpenURL("https://store.example/apps/cricket");
            }
        }
    }

    private IEnumerator ConnectToStore()
    {
        ShowLoadingScreen();
        // Runs after ShowLoadingScreen has saved the back-button flag, so HideLoadingScreen still
        // restores the value from before the store was opened.
        CONTROLLER.canPressBackBtn = false;
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());

        if (NetworkManager.Instance.IsNetworkConnected)
        {
            HideLoadingScreen();
            GameObject tempGO = NGUITools.AddChild(UiRoot, StorePrefab);
            storeScript = tempGO.GetComponent<Store>();
        }
        else
        {
            HideLoadingScreen();
            ShowNoInternetPopup();
        }
    }

    private IEnumerator ConnectToLeaderboard()
    {
        ShowLoadingScreen();
        // Set after ShowLoadingScreen has saved the flag, so it enables back during loading but
        // does not change the value HideLoadingScreen restores.
        CONTROLLER.canPressBackBtn = true;
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());

        if (NetworkManager.Instance.IsNetworkConnected)
        {
            if (UserProfile.PlayerName == string.Empty)
            {
                HideLoadingScreen();
                ShowOnelineSync();
            }
            else
            {                
                // The signed-in branch leaves the loading screen up.
                LeaderboardScript.Instance.Show();
            }
        }
        else
        {
            HideLoadingScreen();
            ShowNoInternetPopup();
        }
    }

    private IEnumerator ConnectToMultiplayer()
    {
        ShowLoadingScreen();
        yield return StartCoroutine(NetworkManager.Instance.CheckInternetConnection());

        if (NetworkManager.Instance.IsNetworkConnected)
        {
            if (UserProfile.PlayerName == string.Empty)
            {
                HideLoadingScreen();
                ShowOnelineSync();
            }
            else
            {
                // The signed-in branch leaves the loading screen up while the server connection
                // starts.
                ServerManager.Instance.Connect();
            }
        }
        else
        {
            HideLoadingScreen();
            ShowNoInternetPopup();
        }
    }


    /// <summary>
    /// Runs the same version and maintenance checks as the buttons. It adds the sync prefab only
    /// when no OnlineSyncing instance exists, so repeated calls do not stack copies.
    /// </summary>
    public void ShowOnelineSync()
    {
        if (!AppUpdate.CanUserPlay)//if version is lower than live version
        {
            ShowGameUpdatePopup();
            return;
        }
        if (ServerStatus.IsMaintenance)//if server is in maintenance
        {
            ShowServerMaintenancePopup();
            return;
        }
        if (OnlineSyncing.instance == null)
            NGUITools.AddChild(UiRoot, OnlineSyncingPrefab);
    }
    public void ShowMainMenu()
    {
        mainMenu.ShowMe(true);
        // Started by name so that HideMainMenu can stop it with StopCoroutine by the same name.
        StartCoroutine("CheckForEarnFreeCoinsVideo");
        ToggleMainMenuAds();
        CONTROLLER.canPressBackBtn = true;
        CONTROLLER.CurrentPage = "mainmenupage";

        // A missing gender key in the obscured prefs store means the choice was never saved, so
        // the league popup asks for it.
        if (!CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey("selectedGender"))
        {
            ShowLeaguePopUp();
        }
    }

    public void HideMainMenu()
    {
        StopCoroutine("CheckForEarnFreeCoinsVideo");
        mainMenu.ShowMe(false);
    }
    public void ShowLeaguePopUp()
    {
        NGUITools.SetActive(leaguePopUp, true);
        // Clearing the page while the popup is up matches the other popups; HideLeaguePopUp sets
        // the main-menu page directly instead of restoring a saved one.
        CONTROLLER.CurrentPage = string.Empty;
    }
    public void HideLeaguePopUp()
    {
        NGUITools.SetActive(leaguePopUp, false);

        // The stored flag is false when the M toggle is on and true in every other case.
        if (genderMToggle.value)
        {
            SettingsPrefs.selectedGender = false;
        }
        else
        {
            SettingsPrefs.selectedGender = true;
        }

        PlayerPrefsManager.SaveSettings();

        CONTROLLER.CurrentPage = "mainmenupage";
    }
    /// <summary>
    /// Waits one second, asks for a video check, and waits another second so the check can finish
    /// before availability is read. Then the active or disabled earn-coins button is shown and the
    /// top-button table is repositioned.
    /// </summary>
    IEnumerator CheckForEarnFreeCoinsVideo()
    {
        yield return new WaitForSeconds(1f);
        WatchVideoScript.Instance.CheckForVideo();

        yield return new WaitForSeconds(1f);
        if (WatchVideoScript.Instance.IsVideoAvailable || MoPubAndEventListener.Instance.isRewardedReadyToPlay())
        {
            NGUITools.SetActive(EarnFreeCoins, true);
            NGUITools.SetActive(EarnFreeCoinsDisabled, false);
        }
        else
        {
            NGUITools.SetActive(EarnFreeCoins, false);
            NGUITools.SetActive(EarnFreeCoinsDisabled, true);
        }
        MainMenuTopButtons.repositionNow = true;

        // The banner ad is hidden only on the main-menu page and shown on any other page.
        if (CONTROLLER.CurrentPage == "mainmenupage")
            MoPubAndEventListener.Instance.hideTheBannerAd();
        else
            MoPubAndEventListener.Instance.showTheBannerAd();

        // Restarts itself by name, so the check repeats about every two seconds until HideMainMenu
        // stops it.
        StartCoroutine("CheckForEarnFreeCoinsVideo");
    }

    public void ShowMissionsMode()
    {
        CONTROLLER.canPressBackBtn = true;
        // The page is set before HideMainMenu runs. HideMainMenu does not touch the page, so the
        // missions page stays current.
        CONTROLLER.CurrentPage = "missionspage";
        missionsMode.ShowMe(true);
        HideMainMenu();
        MoPubAndEventListener.Instance.showTheBannerAd();
    }

    public void HideMissionsMode()
    {
        // ShowMainMenu sets the page back to the main menu and restarts the coin-video loop before
        // the missions panel is hidden.
        ShowMainMenu();
        MoPubAndEventListener.Instance.hideTheBannerAd();
        missionsMode.ShowMe(false);
    }

    public void ShowMultiplayerMode()
    {
        CONTROLLER.canPressBackBtn = true;
        CONTROLLER.CurrentPage = "multiplayerpage";
        multiplayerMode.ShowMe(true);
        HideMainMenu();
        MoPubAndEventListener.Instance.showTheBannerAd();
    }

    public void HideMultiplayerMode()
    {
        ShowMainMenu();
        multiplayerMode.ShowMe(false);
        // Leaving the multiplayer page also disconnects from the game server, so every popup Hide
        // method that calls this method ends the session too.
        ServerManager.Instance.Disconnect();
        MoPubAndEventListener.Instance.hideTheBannerAd();
    }

    public void StartEndlessMode()
    {
        HideMainMenu();
        LoadGroundScene("endlessmode");
    }

    /// <summary>
    /// Saves the back-button flag into one shared slot. A second call before HideLoadingScreen
    /// overwrites the saved value with false.
    /// </summary>
    public void ShowLoadingScreen()
    {
        CONTROLLER.tempCanPressBackBtn = CONTROLLER.canPressBackBtn;
        CONTROLLER.canPressBackBtn = false;

        NGUITools.SetActive(loadingScreen, true);
    }

    public void HideLoadingScreen()
    {
        CONTROLLER.canPressBackBtn = CONTROLLER.tempCanPressBackBtn;

        NGUITools.SetActive(loadingScreen, false);
    }

    public void ShowNoInternetPopup()
    {
        // Moves the current page into the shared tempCurrentPage slot and clears CurrentPage while
        // the popup is up; HideNoInternetPopup writes it back. The popups below follow the same
        // pattern, so opening a second one before closing the first replaces the saved page.
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(noInternetPopup, true);
    }

    public void HideNoInternetPopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(noInternetPopup, false);
    }

    public void ShowNoPlayersFoundPopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(noPlayersFoundPopup, true);
    }

    public void HideNoPlayersFoundPopup()
    {
        // The restored page lasts only until HideMultiplayerMode calls ShowMainMenu, which sets
        // the main-menu page.
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(noPlayersFoundPopup, false);
        HideMultiplayerMode();
    }

    public void ShowRoomNotFoundPopup(string errorText)
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        roonNotFoundErrorText.text = errorText;
        Debug.Log("State Before :: " + roomNotFoundError.activeInHierarchy);
        NGUITools.SetActive(roomNotFoundError, true);
        Debug.Log("State After :: " + roomNotFoundError.activeInHierarchy);
        Debug.Log("bbbb");
    }

    public void HideRoomNotFoundPopup()
    {
        Debug.Log("here");
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(roomNotFoundError, false);
    }

    public void ShowNoCoinsPopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(noCoinsPopup, true);
    }

    public void HideNoCoinsPopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(noCoinsPopup, false);
        HideMultiplayerMode();
    }

    public void ShowGameAbandonedPopup(string hostName)
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;

        // Only the loading screen of the loaded scene is hidden: this handler's in "MainMenu",
        // GroundScriptHandler's in "Ground", and none elsewhere.
        if (Application.loadedLevelName == "MainMenu")
        {
            Instance.HideLoadingScreen();
        }
        else if (Application.loadedLevelName == "Ground")
        {
            GroundScriptHandler.Instance.HideLoadingScreen();
        }

        // For a host named "Sam" this reads "The host:Sam has abandoned the private match."
        gameAbandonedPopupLabel.text = "The host:" + hostName + " has abandoned the private match.";
        NGUITools.SetActive(gameAbandonedPopup, true);
    }

    public void HideGameAbandonedPopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(gameAbandonedPopup, false);
        HideMultiplayerMode();
    }

    public void ShowDuplicatePlayerPopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(duplicatePlayerPopup, true);
    }

    public void HideDuplicatePlayerPopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(duplicatePlayerPopup, false);
        HideMultiplayerMode();
    }

    public void ShowServerDisconnectedPopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(serverDisconnectedPopup, true);
    }

    public void HideServerDisconnectedPopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(serverDisconnectedPopup, false);
    }

    public void ShowDisableOnlineSyncPopup()
    {
        // Uses pageFrom instead of tempCurrentPage, so this popup can open over a popup that
        // already saved a page there without losing it.
        pageFrom = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(disableOnlineSyncPopup, true);
    }

    public void HideDisableOnlineSyncPopup()
    {
        CONTROLLER.CurrentPage = pageFrom;
        NGUITools.SetActive(disableOnlineSyncPopup, false);
    }
    public void ShowDisableOnlineSyncFailedPopup()
    {
        pageFrom = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(disableOnlineSyncFailed, true);
    }

    public void HideDisableOnlineSyncFailedPopup()
    {
        CONTROLLER.CurrentPage = pageFrom;
        NGUITools.SetActive(disableOnlineSyncFailed, false);
    }
    public void ShowInfoPopUp()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;

        NGUITools.SetActive(infoPopUp, true);
    }

    public void HideInfoPopUp()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(infoPopUp, false);
    }
    public void ShowServerMaintenancePopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;

        NGUITools.SetActive(serverMaintenancePopup, true);
    }

    public void HideServerMaintenancePopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(serverMaintenancePopup, false);
    }
    public void ShowGameUpdatePopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        // The title is shown in upper case; the content is shown as stored.
        gameUpdateTitle.text = AppUpdate.AppUpdateTitle.ToUpper();
        gameUpdateContent.text = AppUpdate.AppUpdateContent;
        NGUITools.SetActive(gameUpdatePopup, true);
    }
    public void ShowStoreGameUpdate()
    {
        // HideGameUpdatePopup restores tempCurrentPage right after the store link opens, so this
        // cleared value does not last.
        CONTROLLER.CurrentPage = string.Empty;

        Application.OpenURL(AppUpdate.AppUpdateUri);
        HideGameUpdatePopup();
    }
    public void HideGameUpdatePopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;

        NGUITools.SetActive(gameUpdatePopup, false);
    }

    public void ShowGameExitPopup()
    {
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        // Unlike the other popups, this one sets a named page key instead of clearing the page.
        CONTROLLER.CurrentPage = "exitgame";
        NGUITools.SetActive(gameExitPopup, true);
    }

    public void HideGameExitPopup()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(gameExitPopup, false);
    }

    public void GameExit()
    {
        Application.Quit();
    }
    public void ContinueWithoutSigningIn()
    {
        NGUITools.SetActive(signInWarningPopUp, false);
        // With pageString "missions" the missions page opens; with "endless" the endless match
        // starts. Any other value only closes the warning. pageString is reset in every case.
        if (pageString == "missions")
        {
            CONTROLLER.CurrentPage = "missionspage";
            ShowMissionsMode();
        }
        if (pageString == "endless")
        {
            PlayerPrefsManager.LoadEndlessModeScore();
            StartEndlessMode();
        }
        pageString = string.Empty;
    }
    public void SignFromWarning()
    {
        NGUITools.SetActive(signInWarningPopUp, false);
        CONTROLLER.CurrentPage = "mainmenupage";
        // Starts MainMenu's network-check coroutine, which leads toward the online-sync flow.
        StartCoroutine(mainMenu.CheckNetworkAndInvokeOnlineSyncing());
    }

    #region In-Game

    public void LoadGroundScene(string GameMode)
    {
        MoPubAndEventListener.Instance.hideTheBannerAd();
        // The loading screen saves and disables the back button before the asynchronous load of
        // the Ground scene begins.
        Instance.ShowLoadingScreen();
        CONTROLLER.gameMode = GameMode;
        Application.LoadLevelAsync("Ground");

        // Clearing room type 2 keeps Start from reopening the rematch lobby the next time this
        // scene starts.
        if (Multiplayer.roomType == 2)
        {
            Multiplayer.roomType = -1;
        }
    }

    #endregion

    // Misc logic
    public void ToggleBackground(bool value)
    { 
        // The stadium camera and background are active together, and the flat UI background always
        // takes the opposite state.
        stadiumCamera.SetActive(value); stadiumBackground.SetActive(value); NGUITools.SetActive(uiBackground, !value);
    }

    public void ShowEarnFreeCoins(int value)
    {
        // A value of 50 gives "YOU HAVE EARNED 50 COINS."
        EarnFreeCoinsValue.text = "YOU HAVE EARNED " + value + " COINS.";
        CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = string.Empty;
        NGUITools.SetActive(EarnFreeCoinsPopup, true);
    }

    public void HideEarnFreeCoins()
    {
        CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
        NGUITools.SetActive(EarnFreeCoinsPopup, false);
    }

    #region AD INTEGRATION

    /// <summary>
    /// Hides both banner textures and both native widgets first, then fills positions 0 and 1 in
    /// turn. With the ads-removed flag set, fetched in-house ads are shown; if none were fetched,
    /// both empty textures are shown. Otherwise MainMenuAdType picks the kind of each slot: "0" is
    /// in-house, "1" is native, and any other value shows both textures. For example {"0","1"}
    /// gives an in-house image in slot 0 and a native widget in slot 1.
    /// </summary>
    public void ToggleMainMenuAds()
    {
        NGUITools.SetActive(LandingPageAdBannerTexture_01.gameObject, false);
        NGUITools.SetActive(LandingPageAdBannerTexture_02.gameObject, false);
        LandingPageAdBannerFb_01.gameObject.SetActive(false);
        LandingPageAdBannerFb_02.gameObject.SetActive(false);

        for (int AdPos = 0; AdPos < 2; AdPos++)
        {
            if (UserProfile.is_ads_removed)
            {
                if (ServerSettings.Instance._IsAdFetched)
                {
                    DisplayInHouseAds(AdPos);
                }
                else
                {
                    NGUITools.SetActive(LandingPageAdBannerTexture_01.gameObject, true);
                    NGUITools.SetActive(LandingPageAdBannerTexture_02.gameObject, true);
                }
            }
            else
            {
                switch (ServerStatus.MainMenuAdType[AdPos])
                {
                    case "0":
                        DisplayInHouseAds(AdPos);
                        break;
                    case "1":
                        DisplayNativeAds(AdPos);
                        break;

                    default:
                        NGUITools.SetActive(LandingPageAdBannerTexture_01.gameObject, true);
                        NGUITools.SetActive(LandingPageAdBannerTexture_02.gameObject, true);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Only values 0 and 1 do anything. Each reads that index of InHouseAds, so the list must hold
    /// at least value+1 entries. Each shows the image, clears the label text and logs an impression
    /// when the analytics instance exists.
    /// </summary>
    public void DisplayInHouseAds(int value)
    {
        if (value == 0)
        {
            NGUITools.SetActive(LandingPageAdBannerTexture_01.gameObject, true);
            LandingPageAdBannerTexture_01.mainTexture = ServerStatus.InHouseAds[0].IMAGE;
            LandingPageAdBannerLabel_01.text = string.Empty;

            if (GoogleMobileAnalytics.instance != null)
            {
                GoogleMobileAnalytics.instance.LogEvent(ServerStatus.InHouseAds[0].CODE, "Imp_", ServerStatus.InHouseAds[0].NAME);
            }
        }
        else if (value == 1)
        {
            NGUITools.SetActive(LandingPageAdBannerTexture_02.gameObject, true);
            LandingPageAdBannerTexture_02.mainTexture = ServerStatus.InHouseAds[1].IMAGE;
            LandingPageAdBannerLabel_02.text = string.Empty;

            if (GoogleMobileAnalytics.instance != null)
            {
                GoogleMobileAnalytics.instance.LogEvent(ServerStatus.InHouseAds[1].CODE, "Imp_", ServerStatus.InHouseAds[1].NAME);
            }
        }
    }

    /// <summary>
    /// Only values 0 and 1 enable a widget; any other value changes nothing.
    /// </summary>
    public void DisplayNativeAds(int value)
    {
        if (value == 0)
        {
            LandingPageAdBannerFb_01.gameObject.SetActive(true);
        }
        else if (value == 1)
        {
            LandingPageAdBannerFb_02.gameObject.SetActive(true);
        }
    }

    #endregion
}
