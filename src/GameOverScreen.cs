/*
 * Runs the end-of-innings screen. ShowMe either offers a continue (an extra wicket) or shows the
 * final endless or mission result, then plays the character animation and music, credits the
 * innings coins and sets up the buttons. A continue is bought with coins through PressedCoins, or
 * with a rewarded video through PressedVideo followed by PostWatchVideo. Both paths raise
 * UserProfile.ExtraWicketCount and run ResumeGame, which hides the screen and resumes play half a
 * second later. PressedSkip turns a declined continue into the final result, and PressedHome,
 * PressedReplay and PressedNextMission leave the screen. State is shared through static classes
 * such as CONTROLLER, UserProfile and MissionClass, and uiCharAnim must be set by ShowMe before
 * PressedSkip plays animations on it.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Advertisements;

public class GameOverScreen : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened screen; other scripts reach the
    /// screen through it.
    /// </summary>
    public static GameOverScreen instance;
    public GameObject continueScreen;
    public GameObject missionGOScreen;
    public GameObject missionGOScreen_Victory;
    public GameObject bgIMG;
    public GameObject statusTxt_0;
    public GameObject statusTxt_2;
    public GameObject missionGOScreen_Defeat;
    public GameObject endlessGOScreen;
    public GameObject SpendCoinsBtn;
    public GameObject WatchVideoBtn;
    public GameObject NoSpendCoinsBtn;
    public GameObject NoWatchVideosBtn;
    public GameObject nextMissionBtn;
    public GameObject EditorWatchVideo;
    public UITable missionsBtnTable;
    public UIAnchor retryAnchor;
    public GameObject LoginHolderGO;
    public GameObject RetryButtonHolderGO;
    /// <summary>
    /// Set true when SendPointsToLeaderBoard starts an upload.
    /// </summary>
    public bool pointsSentFromGOScreen=false;

    /// <summary>
    /// Element 0 is the model used when SettingsPrefs.selectedGender is false and element 1 when it
    /// is true; BatsmanHeadBone follows the same rule.
    /// </summary>
    public GameObject[] uiCharacter;
    public GameObject uiCharacterCam;
    public Animation uiCharCamAnim;
    /// <summary>
    /// Chosen by SetAnimatorVal and null until ShowMe has run.
    /// </summary>
    private Animation uiCharAnim;
    public UISprite starSprite;

    public UILabel coinsForMission;
    public UILabel coinsAqBefore;

    public UILabel score;

    public UILabel personalBest;

    public UILabel coinsEarned;
    public UILabel newHSTxt;

    public UILabel CoinsSpendLabel;
    public UILabel NoCoinsSpendLabel;

    public GameObject storeObject;

    public GameObject highScoreAnim;
    public GameObject blackBG;

    private Camera renderCam;

    public GameObject _LightSrc;

    public GameObject[] BatsmanHeadBone;
    /// <summary>
    /// The hair made by the last SetHairValue call, destroyed before the next one is spawned so
    /// only one sits on the head.
    /// </summary>
    private GameObject BatsmanHair;

    /// <summary>
    /// Set true by PressedCoins and cleared at the end of ResumeGame.
    /// </summary>
    public bool isAdShownOnCoinsSpend = false;
    // The innings' earned coins already added to UserProfile.Coins.
    private int coinsPaid;

    void Awake()
    {
        // Clears the current page so none is active until ShowMe sets "gameoverpage".
        instance = this;
        CONTROLLER.CurrentPage = string.Empty;
    }

    /// <summary>
    /// Builds an Android ACTION_SEND intent of type text/plain with a subject and body, then starts
    /// it from Unity's current activity.
    /// </summary>
    public void ShareGameOver(string shareText)
    {
        string subject = "Bat Attack Cricket";
        // The shared body is the caller's message followed by a fixed download line.
        string text = shareText + " You can download Bat Attack Cricket from https://download.example/game";
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    /// <summary>
    /// Acts only when the platform is not "web" and a saved login exists in PlayerPrefs. It then
    /// pushes the login holder to z = -10, flags the send and starts the upload coroutine with
    /// CONTROLLER.TempPoint.
    /// </summary>
    void SendPointsToLeaderBoard()
    {
        if (CONTROLLER.TargetPlatform != "web")
        {
            if (PlayerPrefs.HasKey("UserLoginDetails"))
            {
                // Only z changes; x and y are kept.
                LoginHolderGO.transform.localPosition = new Vector3(LoginHolderGO.transform.localPosition.x, LoginHolderGO.transform.localPosition.y, -10f);
                pointsSentFromGOScreen = true;
                StartCoroutine(UnityPHPConnector.instance.SendPoints(CONTROLLER.TempPoint));
            }
        }
    }

    /// <summary>
    /// HideButtons puts both holders at z = -10, so this brings only the retry holder forward to z
    /// = -0.02 while the login holder stays back.
    /// </summary>
    void ShowRetryButton()
    {
        LoginHolderGO.transform.localPosition = new Vector3(LoginHolderGO.transform.localPosition.x,
                                                            LoginHolderGO.transform.localPosition.y, -10f);
        RetryButtonHolderGO.transform.localPosition = new Vector3(RetryButtonHolderGO.transform.localPosition.x,
                                                            RetryButtonHolderGO.transform.localPosition.y, -0.02f);
    }

    public void HideButtons()
    {
        LoginHolderGO.transform.localPosition = new Vector3(LoginHolderGO.transform.localPosition.x,
                                                            LoginHolderGO.transform.localPosition.y, -10f);
        RetryButtonHolderGO.transform.localPosition = new Vector3(RetryButtonHolderGO.transform.localPosition.x,
                                                                  RetryButtonHolderGO.transform.localPosition.y, -10f);
    }

    /// <summary>
    /// False selects the Animation on element 0 and true selects element 1, matching the model
    /// ShowMe activates.
    /// </summary>
    void SetAnimatorVal()
    {
        if (SettingsPrefs.selectedGender == false)
        {
            uiCharAnim = uiCharacter[0].GetComponent<Animation>();
        }
        else if (SettingsPrefs.selectedGender == true)
        {
            uiCharAnim = uiCharacter[1].GetComponent<Animation>();
        }
    }

    public void ShowMe()
    {
        // Must run first, because every branch below plays clips on uiCharAnim.
        SetAnimatorVal();

        //***** AD CHANGES *****
        MoPubAndEventListener.Instance.showTheBannerAd();
        
        // The scoreboard stays hidden while this screen is up; HideMe shows it again.
        Scoreboard.instance.Hide(true);

        //***** AD CHANGES *****
        WatchVideoScript.Instance.CheckForVideo();

        CONTROLLER.CurrentPage = "gameoverpage";

        _LightSrc.SetActive(false);

        if (SettingsPrefs.selectedGender == false)
        {
            uiCharacter[0].SetActive(true);
        }
        else if (SettingsPrefs.selectedGender == true)
        {
            uiCharacter[1].SetActive(true);
        }
        uiCharacterCam.SetActive(true);

        // Endless mode offers a continue when the innings reached at least 50 runs and fewer than
        // 5 continues were used. For example, 62 runs with ExtraWicketCount 4 shows the continue
        // screen, while 62 runs with 5 continues, or 49 runs with none, shows the final result.
        if (CONTROLLER.gameMode == "endlessmode")
        {
            if (CONTROLLER.currentMatchScores >= 50 && UserProfile.ExtraWicketCount < 5)
            {
                NGUITools.SetActive(continueScreen, true);
                NGUITools.SetActive(endlessGOScreen, false);
                
                //***** SOUND CHANGES *****
                SoundManager.Instance.PlayUiBaseBGM(false);
                
                uiCharAnim.Play("UI_Thinking");
            }
            else
            {
                // With no continue offered, the count goes back to zero so the next innings starts
                // unused.
                UserProfile.ExtraWicketCount = 0;

                NGUITools.SetActive(continueScreen, false);
                NGUITools.SetActive(endlessGOScreen, true);
                
                //***** SOUND CHANGES *****
                SoundManager.Instance.PlayUiBaseBGM(true);
                SoundManager.Instance.PlayUiSubBGM(1);

                // Matching the top score also counts as a new best, and the score is saved again.
                if (CONTROLLER.currentMatchScores >= UserProfile.EndlessModeTopScore)
                {
                    UserProfile.EndlessModeTopScore = CONTROLLER.currentMatchScores;

                    PlayerPrefsManager.SaveEndlessModeScore();

                    // A new best of 10 runs or fewer is shown like a loss: the personal-best line
                    // appears instead of the high-score animation.
                    if (CONTROLLER.currentMatchScores > 10)
                    {
                        // Random.Range with ints excludes the upper bound, so winPick is 0, 1 or 2.
                        // Only 0 plays the extra sub track.
                        int winPick = UnityEngine.Random.Range(0, 3);

                        //***** SOUND CHANGES *****
                        SoundManager.Instance.PlayUiBaseBGM(true);

                        // Values 1 and 2 both play "UI_Win3"; only 0 adds sub track 0 and plays
                        // "UI_Win".
                        if (winPick == 0)
                        {
                            SoundManager.Instance.PlayUiSubBGM(0);
                            uiCharAnim.Play("UI_Win");
                        }
                        else if (winPick == 1)
                        {
                            uiCharAnim.Play("UI_Win3");
                        }
                        else
                        {
                            uiCharAnim.Play("UI_Win3");
                        }


                        personalBest.text = string.Empty;
                        NGUITools.SetActive(blackBG, false);
                        newHSTxt.text = UserProfile.EndlessModeTopScore + " RUNS";

                        NGUITools.SetActive(highScoreAnim, true);
                    }
                    else
                    {
                        uiCharAnim.Play("UI_Lost01");
                        uiCharCamAnim.Play("CamAnimation");

                        NGUITools.SetActive(blackBG, true);

                        personalBest.text = "YOUR PERSONAL BEST: " + UserProfile.EndlessModeTopScore + " RUNS";
                    }
                }
                else
                {
                    uiCharAnim.Play("UI_Lost01");
                    uiCharCamAnim.Play("CamAnimation");

                    NGUITools.SetActive(blackBG, true);

                    personalBest.text = "YOUR PERSONAL BEST: " + UserProfile.EndlessModeTopScore + " RUNS";
                }
            }
            // Set for both endless outcomes, including when the continue screen is showing.
            score.text = "You have scored " + CONTROLLER.currentMatchScores + " runs\nfrom " + CONTROLLER.currentMatchBalls +
                " balls.";
        }
        else
        {
            // Outside endless mode, a continue is offered when at least 3 wickets are down and
            // balls remain. With totalOvers 2 the limit is 12 balls, so 3 wickets after 10 balls
            // offers a continue, while 3 wickets after 12 balls goes to the result.
            if (CONTROLLER.currentMatchWickets >= 3 && CONTROLLER.currentMatchBalls < (CONTROLLER.totalOvers * 6))
            {
                NGUITools.SetActive(continueScreen, true);
                NGUITools.SetActive(missionGOScreen, false);
                
                //***** SOUND CHANGES *****
                SoundManager.Instance.PlayUiBaseBGM(false);

                uiCharAnim.Play("UI_Thinking");
            }
            else
            {
                // missionAcc chooses between the victory panel and the defeat panel.
                if (MissionClass.missionAcc == true)
                {
                    NGUITools.SetActive(continueScreen, false);
                    NGUITools.SetActive(missionGOScreen, true);
                    NGUITools.SetActive(missionGOScreen_Victory, true);

                    //***** AD CHANGES *****
                    MoPubAndEventListener.Instance.showTheInterestialAd();

                    // The next-mission button is touched only from tier 5 up; below that it keeps
                    // its earlier state. Tier 15 of a category below 19, or any tier of category
                    // 19, hides it and centres retry (x offset 0). Otherwise it is shown and retry
                    // moves to x -0.1.
                    if (MissionClass.tierVal >= 5)
                    {
                        if (MissionClass.catVal < 19 && MissionClass.tierVal == 15)
                        {
                            NGUITools.SetActive(nextMissionBtn, false);
                            // The table is repositioned after each toggle so the remaining buttons
                            // are laid out again.
                            missionsBtnTable.Reposition();
                            retryAnchor.relativeOffset = new Vector2(0f, retryAnchor.relativeOffset.y);
                        }
                        else
                        {
                            if (MissionClass.catVal == 19)
                            {
                                NGUITools.SetActive(nextMissionBtn, false);
                                missionsBtnTable.Reposition();
                                retryAnchor.relativeOffset = new Vector2(0f, retryAnchor.relativeOffset.y);
                            }
                            else
                            {
                                NGUITools.SetActive(nextMissionBtn, true);
                                missionsBtnTable.Reposition();
                                retryAnchor.relativeOffset = new Vector2(-0.1f, retryAnchor.relativeOffset.y);
                            }
                        }
                    }

                    // Started by name, so the star reveal plays over the next seconds while ShowMe
                    // carries on.
                    StartCoroutine("SetStars");

                    int winPick = UnityEngine.Random.Range(0, 3);

                    //***** SOUND CHANGES *****
                    SoundManager.Instance.PlayUiBaseBGM(true);

                    if (winPick == 0)
                    {
                        SoundManager.Instance.PlayUiSubBGM(0);
                        uiCharAnim.Play("UI_Win");
                    }
                    else if (winPick == 1)
                    {
                        uiCharAnim.Play("UI_Win3");
                    }
                    else
                    {
                        uiCharAnim.Play("UI_Win3");
                    }
                }
                else
                {
                    //***** AD CHANGES *****
                    MoPubAndEventListener.Instance.showTheInterestialAd();

                    //***** AND ANALYTICS *****
                    if (CONTROLLER.gameMode == "missionsmode")
                    {
                        // Endless mode never reaches this branch, because it is handled above.
                        AnalyticsController.LogEvent("Missions", "Failed");
                    }
                    else if (CONTROLLER.gameMode == "endlessmode")
                    {
                        AnalyticsController.LogEvent("Endless", "Failed");
                    }

                    NGUITools.SetActive(continueScreen, false);
                    NGUITools.SetActive(missionGOScreen, true);
                    NGUITools.SetActive(missionGOScreen_Defeat, true);

                    //***** SOUND CHANGES *****
                    SoundManager.Instance.PlayUiBaseBGM(true);
                    SoundManager.Instance.PlayUiSubBGM(1);

                    uiCharAnim.Play("UI_Lost01");
                    uiCharCamAnim.Play("CamAnimation");

                    // The mission block is saved only on a defeat.
                    PlayerPrefsManager.SaveMissionBlock();
                }
            }
        }

        // Innings coins are each shot count times its rate in EM_Coins (ones, twos, threes, fours
        // and sixes at indexes 0 to 4). For example, 10 ones at 1 and 2 sixes at 5 give 20.
        int inningsCoins = ((UserProfile.EM_Ones * UserProfile.EM_Coins[0]) + (UserProfile.EM_Twos * UserProfile.EM_Coins[1]) +
            (UserProfile.EM_Threes * UserProfile.EM_Coins[2]) + (UserProfile.EM_Fours * UserProfile.EM_Coins[3]) +
            (UserProfile.EM_Sixes * UserProfile.EM_Coins[4]));

        coinsEarned.text = "Coins Earned: " + inningsCoins;
        // Paid once for the innings: after a continue only the coins earned since the last showing.
        UserProfile.Coins += inningsCoins - coinsPaid;
        UserProfile.EarnedCoins += inningsCoins - coinsPaid;
        // For example, a first showing with 30 coins pays 30 and stores 30; after a continue, a
        // showing with 45 pays only 15.
        coinsPaid = inningsCoins;
        PlayerPrefsManager.SaveCoins();
        
        // Runs after the coins are credited, so the spend button is judged against the new
        // balance.
        ShowButtons();

        // Called at the end of each ShowMe, replacing any hair from an earlier showing.
        SetHairValue();
    }
    /// <summary>
    /// A continue costs ExtraWicketCoins × (ExtraWicketCount + 1), so with a base of 100 the first
    /// costs 100 and the third (count 2) costs 300. The enabled or disabled spend button is picked
    /// by whether Coins covers that price. The video button is enabled when either rewarded source
    /// reports a video ready.
    /// </summary>
    void ShowButtons()
    {
        int total_Coins = UserProfile.ExtraWicketCoins + (UserProfile.ExtraWicketCount * UserProfile.ExtraWicketCoins);
        CoinsSpendLabel.text = "SPEND " + (total_Coins);
        NoCoinsSpendLabel.text = "SPEND " + (total_Coins);

        if (UserProfile.Coins >= total_Coins)
        {
            NGUITools.SetActive(SpendCoinsBtn, true);
            NGUITools.SetActive(NoSpendCoinsBtn, false);
        }
        else
        {
            NGUITools.SetActive(SpendCoinsBtn, false);
            NGUITools.SetActive(NoSpendCoinsBtn, true);
        }
        
        //***** AD CHANGES *****
        if (WatchVideoScript.Instance.IsVideoAvailable || MoPubAndEventListener.Instance.isRewardedReadyToPlay())
        {
            NGUITools.SetActive(WatchVideoBtn, true);
            NGUITools.SetActive(NoWatchVideosBtn, false);
        }
        else
        {
            NGUITools.SetActive(WatchVideoBtn, false);
            NGUITools.SetActive(NoWatchVideosBtn, true);
        }
    }

    void SetHairValue()
    {
        if (BatsmanHair != null)
        {
            Destroy(BatsmanHair);
        }

        // Builds "Hairs/Female/Hair N" or "Hairs/Male/Hair N" with N from MissionClass.hairIndex;
        // a male with index 3 gives "Hairs/Male/Hair 3".
        string hairPath = string.Empty;

        if (SettingsPrefs.selectedGender == true)
        {
            hairPath = "Hairs/" + "Female/" + "Hair " + MissionClass.hairIndex;
        }
        else
        {
            hairPath = "Hairs/" + "Male/" + "Hair " + MissionClass.hairIndex;
        }

        // If no prefab exists at that path, Resources.Load yields null and Instantiate throws.
        GameObject go = Instantiate<GameObject>(Resources.Load(hairPath) as GameObject);
        // Layer 18 is set on the root and its direct children only; deeper descendants keep their
        // own layer.
        go.layer = 18;

        foreach (Transform child in go.transform)
        {
            child.gameObject.layer = 18;
        }
        // Attaches the hair to the head bone of the same model that ShowMe activated.
        if (SettingsPrefs.selectedGender == false)
        {
            go.transform.parent = BatsmanHeadBone[0].transform;
        }
        else
        {
            go.transform.parent = BatsmanHeadBone[1].transform;
        }

        // These are reset after parenting so the hair sits at the bone's origin, unrotated and at
        // unit scale relative to the bone.
        go.transform.localPosition = Vector3.zero;

        go.transform.localEulerAngles = Vector3.zero;

        go.transform.localScale = Vector3.one;

        BatsmanHair = go;
    }

    /// <summary>
    /// Reverses what ShowMe turned on for the continue flow; the mission panels are not touched
    /// here.
    /// </summary>
    void HideMe()
    {
        //***** AD CHANGES *****
        MoPubAndEventListener.Instance.hideTheBannerAd();

        NGUITools.SetActive(continueScreen, false);
        NGUITools.SetActive(endlessGOScreen, false);

        if (SettingsPrefs.selectedGender == false)
        {
            uiCharacter[0].SetActive(false);
        }
        else if (SettingsPrefs.selectedGender == true)
        {
            uiCharacter[1].SetActive(false);
        }
        uiCharacterCam.SetActive(false);

        _LightSrc.SetActive(true);

        Scoreboard.instance.Hide(false);
    }

    /// <summary>
    /// Stops the music and hides the screen, lets the game model continue, then after 0.5 s opens
    /// the pause menu and resumes from it at once. The coins-ad flag is cleared last.
    /// </summary>
    private IEnumerator ResumeGame()
    {
        SoundManager.Instance.StopUiBGM();

        HideMe();

        GameModel.instance.AnimationCompleted();

        yield return new WaitForSeconds(0.5f);

        GamePauseScreen.instance.ShowPauseMenu();
        GamePauseScreen.instance.ResumePressed();

        isAdShownOnCoinsSpend = false;
    }

    /// <summary>
    /// Compares the stars the mission is worth (starsPerMission) with those held before
    /// (lastAcqStars) and stores the new value. It then reveals the stars one by one with delays,
    /// and the labels count 500 coins per star.
    /// </summary>
    private IEnumerator SetStars()
    {
        coinsForMission.text = "0";
        coinsAqBefore.text = "You already got 0\nfor this mission.";

        int shouldBePoints = MissionClass.mCatDat[MissionClass.catVal - 1].mRawDat[MissionClass.tierVal - 1].starsPerMission;
        int currentPoints = MissionClass.mCatDat[MissionClass.catVal - 1].mRawDat[MissionClass.tierVal - 1].lastAcqStars;
        // For example, a mission worth 3 stars with 1 held gives 2 new; worth 2 with 2 held gives
        // 0 and takes the already-earned branch.
        int pointsYouShouldGet = shouldBePoints - currentPoints;
        MissionClass.mCatDat[MissionClass.catVal - 1].mRawDat[MissionClass.tierVal - 1].lastAcqStars = shouldBePoints;

        // When no stars are new, status text 2 stays on and only the "already got" line grows with
        // each star.
        if (pointsYouShouldGet <= 0)
        {
            NGUITools.SetActive(statusTxt_0, false);
            NGUITools.SetActive(statusTxt_2, true);

            // The first star appears after 0.25 s and each later one after another 0.75 s.
            yield return new WaitForSeconds(0.25f);
            if (shouldBePoints >= 1)
            {
                starSprite.spriteName = "mission-complete-star-01";
                coinsAqBefore.text = "You already got 500\nfor this mission.";
            }

            yield return new WaitForSeconds(0.75f);
            if (shouldBePoints >= 2)
            {
                starSprite.spriteName = "mission-complete-star-02";
                coinsAqBefore.text = "You already got 1000\nfor this mission.";
            }

            yield return new WaitForSeconds(0.75f);
            if (shouldBePoints >= 3)
            {
                starSprite.spriteName = "mission-complete-star-03";
                coinsAqBefore.text = "You already got 1500\nfor this mission.";
            }
        }
        else
        {
            // Each star reports whether it was held before or is new. For example, worth 3 with 1
            // held: star 1 says "already got 500", star 2 sets 1000 as earned and star 3 sets
            // 1500.
            NGUITools.SetActive(statusTxt_0, false);
            NGUITools.SetActive(statusTxt_2, false);

            if (shouldBePoints >= 1)
            {
            starSprite.spriteName = "mission-complete-star-01";

                if (currentPoints >= 1)
            {
                NGUITools.SetActive(statusTxt_0, false);
                NGUITools.SetActive(statusTxt_2, true);

                coinsAqBefore.text = "You already got 500\nfor this mission.";
            }
            else
            {
                NGUITools.SetActive(statusTxt_0, true);
                NGUITools.SetActive(statusTxt_2, false);

                coinsForMission.text = "500";
            }
            }

            yield return new WaitForSeconds(0.75f);
            if (shouldBePoints >= 2)
            {
            starSprite.spriteName = "mission-complete-star-02";

                if (currentPoints >= 2)
            {
                NGUITools.SetActive(statusTxt_0, false);
                NGUITools.SetActive(statusTxt_2, true);

                coinsAqBefore.text = "You already got 1000\nfor this mission.";
            }
            else
            {
                NGUITools.SetActive(statusTxt_0, true);
                NGUITools.SetActive(statusTxt_2, false);

                coinsForMission.text = "1000";
            }
            }

            yield return new WaitForSeconds(0.75f);
            // Only exactly 3 reaches the third star here, and it is always shown as new.
            if (shouldBePoints == 3)
            {
                NGUITools.SetActive(statusTxt_0, true);
                NGUITools.SetActive(statusTxt_2, false);

                starSprite.spriteName = "mission-complete-star-03";

                coinsForMission.text = "1500";
            }
        }
    }
    /// <summary>
    /// Charges the current price with the same formula as ShowButtons before the count rises, so
    /// the amount paid matches the price shown. In missions mode it also takes back one wicket,
    /// adds one to Missions.instance.stars and refreshes the scoreboard.
    /// </summary>
    public void PressedCoins()
    {
        UserProfile.Coins = UserProfile.Coins - (UserProfile.ExtraWicketCoins + (UserProfile.ExtraWicketCount * UserProfile.ExtraWicketCoins));
        UserProfile.SpentCoins = UserProfile.SpentCoins + (UserProfile.ExtraWicketCoins + (UserProfile.ExtraWicketCount * UserProfile.ExtraWicketCoins));
        // Raised after charging, so the next continue costs one more ExtraWicketCoins.
        UserProfile.ExtraWicketCount += 1;

        if (CONTROLLER.gameMode == "missionsmode")
        {
            CONTROLLER.currentMatchWickets = CONTROLLER.currentMatchWickets - 1;

            Missions.instance.stars = Missions.instance.stars + 1;

            Scoreboard.instance.UpdateScoreCard();
        }

        PlayerPrefsManager.SaveCoins();

        MoPubAndEventListener.Instance.showTheInterestialAd();
        
        isAdShownOnCoinsSpend = true;

        //***** AND ANALYTICS *****
        if (CONTROLLER.gameMode == "endlessmode")
        {
            AnalyticsController.LogEvent("Endless", "Coins");
        }
        else
        {
            AnalyticsController.LogEvent("Missions", "Coins");
        }

        // Play resumes through ResumeGame after the interstitial request and the analytics log.
        StartCoroutine(ResumeGame());

        Debug.Log("Pressed Coins");
    }
    /// <summary>
    /// Hides the character camera and adds the store prefab as a child of this screen; EnableCamera
    /// turns the camera back on and refreshes the buttons so the new coin balance counts.
    /// </summary>
    public void PressedDisabledCoins()
    {
        uiCharacterCam.SetActive(false);

        NGUITools.AddChild(gameObject, storeObject);
    }

    public void EnableCamera()
    {
        uiCharacterCam.SetActive(true);

        ShowButtons();
    }

    /// <summary>
    /// Uses the first rewarded source when it is ready, otherwise WatchVideoScript. Nothing is
    /// granted here; the continue is granted in PostWatchVideo.
    /// </summary>
    public void PressedVideo()
    {
        if (MoPubAndEventListener.Instance.isRewardedReadyToPlay())
        {
            MoPubAndEventListener.Instance.showTheRewardedVideo();
        }
        else
        {
            WatchVideoScript.Instance.ShowRewardedAd();
        }
        Debug.Log("Pressed Video");
    }
    /// <summary>
    /// Grants the same continue as PressedCoins without charging; the count still rises, so a later
    /// coin continue costs more.
    /// </summary>
    public void PostWatchVideo()
    {
        if (CONTROLLER.gameMode == "missionsmode")
        {
            CONTROLLER.currentMatchWickets = CONTROLLER.currentMatchWickets - 1;

            Missions.instance.stars = Missions.instance.stars + 1;

            Scoreboard.instance.UpdateScoreCard();
        }

        //***** AND ANALYTICS *****
        if (CONTROLLER.gameMode == "endlessmode")
        {
            AnalyticsController.LogEvent("Endless", "Video");
        }
        else
        {
            AnalyticsController.LogEvent("Missions", "Video");
        }

        UserProfile.ExtraWicketCount += 1;

        StartCoroutine(ResumeGame());
    }
    /// <summary>
    /// Rebuilds the final result that ShowMe would have shown for a declined continue. In endless
    /// mode there is no check for more than 10 runs here, so any score at or above the best plays
    /// the high-score animation.
    /// </summary>
    public void PressedSkip()
    {
        SoundManager.Instance.StopUiBGM();
        NGUITools.SetActive(continueScreen, false);


        if (CONTROLLER.gameMode == "endlessmode")
        {
            NGUITools.SetActive(endlessGOScreen, true);
            score.text = "You have scored " + CONTROLLER.currentMatchScores + " runs\nfrom " + CONTROLLER.currentMatchBalls +
                " balls.";

            if (CONTROLLER.currentMatchScores >= UserProfile.EndlessModeTopScore)
            {
                UserProfile.EndlessModeTopScore = CONTROLLER.currentMatchScores;

                PlayerPrefsManager.SaveEndlessModeScore();

                {
                    //***** SOUND CHANGES *****
                    int winPick = UnityEngine.Random.Range(0, 3);
                    SoundManager.Instance.PlayUiBaseBGM(true);
                    if (winPick == 0)
                    {
                        SoundManager.Instance.PlayUiSubBGM(0);
                        uiCharAnim.Play("UI_Win");
                    }
                    else if (winPick == 1)
                    {
                        uiCharAnim.Play("UI_Win3");
                    }
                    else
                    {
                        uiCharAnim.Play("UI_Win3");
                    }


                    personalBest.text = string.Empty;
                    NGUITools.SetActive(blackBG, false);
                    newHSTxt.text = UserProfile.EndlessModeTopScore + " RUNS";

                    NGUITools.SetActive(highScoreAnim, true);
                }
            }
            else
            {
                uiCharAnim.Play("UI_Lost01");
                uiCharCamAnim.Play("CamAnimation");

                NGUITools.SetActive(blackBG, true);

                personalBest.text = "YOUR PERSONAL BEST: " + UserProfile.EndlessModeTopScore + " RUNS";
            }
            
            //***** SOUND CHANGES *****
            SoundManager.Instance.PlayUiBaseBGM(true);
            SoundManager.Instance.PlayUiSubBGM(1);
        }
        else
        {
            // Outside endless mode, declining always leads to the defeat panel.
            NGUITools.SetActive(continueScreen, false);
            NGUITools.SetActive(missionGOScreen, true);
            NGUITools.SetActive(missionGOScreen_Defeat, true);
            
            //***** SOUND CHANGES *****
            SoundManager.Instance.PlayUiBaseBGM(true);
            SoundManager.Instance.PlayUiSubBGM(1);

            uiCharAnim.Play("UI_Lost01");
            uiCharCamAnim.Play("CamAnimation");
        }

        //***** AND ANALYTICS *****
        if (CONTROLLER.gameMode == "missionsmode")
        {
            AnalyticsController.LogEvent("Missions", "Failed");
        }
        else if (CONTROLLER.gameMode == "endlessmode")
        {
            AnalyticsController.LogEvent("Endless", "Failed");
        }
    }

    /// <summary>
    /// Returns to the main menu: it resets the mission values, hides the character and both panels,
    /// marks the page as "mainmenupage" and starts GameModel's quit coroutine.
    /// </summary>
    public void PressedHome()
    {
        CONTROLLER.canPressBackBtn = false;
        Missions.instance.ResetValues();

        if (SettingsPrefs.selectedGender == false)
        {
            uiCharacter[0].SetActive(false);
        }
        else if (SettingsPrefs.selectedGender == true)
        {
            uiCharacter[1].SetActive(false);
        }
        uiCharacterCam.SetActive(false);

        NGUITools.SetActive(bgIMG, true);


        NGUITools.SetActive(continueScreen, false);
        NGUITools.SetActive(missionGOScreen, false);

        CONTROLLER.CurrentPage = "mainmenupage";

        StartCoroutine(GameModel.instance.GameQuitted());

        GroundController.instance.stopAllAnimations();
    }
    /// <summary>
    /// Uses the player's name when one is set, otherwise "I". The missions message gives
    /// category-tier and starsPerMission, such as "mission 3-7 with 2 Stars". Any other mode shares
    /// an empty message.
    /// </summary>
    public void PressedShare()
    {
        string sndMsg = string.Empty;
        if (CONTROLLER.gameMode == "endlessmode")
        {
            if (UserProfile.PlayerName != string.Empty)
            {
                sndMsg = UserProfile.PlayerName + " has scored " + CONTROLLER.currentMatchScores + " Runs in Endless mode. Try to beat it.";
            }
            else
            {
                sndMsg = "I have scored " + CONTROLLER.currentMatchScores + " Runs in Endless mode. Try to beat it.";
            }
        }
        else if (CONTROLLER.gameMode == "missionsmode")
        {
            if (UserProfile.PlayerName != string.Empty)
            {
                sndMsg = UserProfile.PlayerName + " has accomplished mission " + MissionClass.catVal + "-" + MissionClass.tierVal + " with " + MissionClass.mCatDat[MissionClass.catVal - 1].mRawDat[MissionClass.tierVal - 1].starsPerMission + " Stars. Try to beat it.";
            }
            else
            {
                sndMsg = "I have accomplished mission " + MissionClass.catVal + "-" + MissionClass.tierVal + " with " + MissionClass.mCatDat[MissionClass.catVal - 1].mRawDat[MissionClass.tierVal - 1].starsPerMission + " Stars. Try to beat it.";
            }
        }

        ShareGameOver(sndMsg);

        Debug.Log("Pressed Share");
    }
    /// <summary>
    /// Hides the character and panels, and hides AnimationScreen only when its local x is 0. In
    /// missions mode it resets and re-targets the mission, restarts the game model, then loads the
    /// "Ground" scene asynchronously.
    /// </summary>
    public void PressedReplay()
    {
        if (SettingsPrefs.selectedGender == false)
        {
            uiCharacter[0].SetActive(false);
        }
        else if (SettingsPrefs.selectedGender == true)
        {
            uiCharacter[1].SetActive(false);
        }
        uiCharacterCam.SetActive(false);

        NGUITools.SetActive(bgIMG, true);

        if (AnimationScreen.instance.gameObject.transform.localPosition.x == 0)
        {
            AnimationScreen.instance.Hide(true);
        }

        if (CONTROLLER.gameMode == "missionsmode")
        {
            Missions.instance.ResetValues();
            Missions.instance.SetScoreTarget();
        }

        GroundScriptHandler.Instance.ShowLoadingScreen();

        NGUITools.SetActive(continueScreen, false);
        NGUITools.SetActive(missionGOScreen, false);
        GameModel.instance.ReStartGame();

        // Reset so the new innings starts with first-continue pricing.
        UserProfile.ExtraWicketCount = 0;

        CONTROLLER.CurrentPage = string.Empty;

        Application.LoadLevelAsync("Ground");
    }
    /// <summary>
    /// Tier 15 wraps to tier 1 of the next category, so 4-15 becomes 5-1 while 4-7 becomes 4-8.
    /// </summary>
    public void PressedNextMission()
    {
        if (MissionClass.tierVal == 15)
        {
            MissionClass.catVal += 1;
            MissionClass.tierVal = 1;
        }
        else
        {
            MissionClass.tierVal += 1;
        }

        if (SettingsPrefs.selectedGender == false)
        {
            uiCharacter[0].SetActive(false);
        }
        else if (SettingsPrefs.selectedGender == true)
        {
            uiCharacter[1].SetActive(false);
        }
        uiCharacterCam.SetActive(false);

        NGUITools.SetActive(bgIMG, true);

        GroundScriptHandler.Instance.ShowLoadingScreen();

        NGUITools.SetActive(continueScreen, false);
        NGUITools.SetActive(missionGOScreen, false);
        // Runs after MissionClass has advanced, so the reset and the score target match the new
        // mission.
        Missions.instance.ResetValues();
        Missions.instance.SetScoreTarget();

        CONTROLLER.CurrentPage = string.Empty;

        if (AnimationScreen.instance.gameObject.transform.localPosition.x == 0)
        {
            AnimationScreen.instance.Hide(true);
        }

        GameModel.instance.ReStartGame();

        // Unlike PressedReplay, the scene is loaded synchronously, and ExtraWicketCount is not
        // reset here.
        Application.LoadLevel("Ground");
    }
}
