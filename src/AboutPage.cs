/*
 * Shows and hides the About page by moving its own GameObject between CONTROLLER's show and hide
 * positions, shifting the game logo's depth and switching CONTROLLER.CanShowAd off while the page
 * is shown. Awake stores the static instance and starts the page hidden, and Update clears the
 * back-button flag while the page sits at CONTROLLER.NEWSHOW.
 */
using System;
using UnityEngine;

public class AboutPage : MonoBehaviour
{
    public static AboutPage instance;
    private GameObject gameLogo;
    private Camera renderCamera;

    protected void Awake()
    {
        instance = this;
        this.gameLogo = GameObject.Find("GameLogo");
        this.renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        // gameLogo must already be assigned here, since HideMe moves it.
        this.HideMe();
    }

    private void Update()
    {
        if (base.gameObject.transform.localPosition == CONTROLLER.NEWSHOW)
        {
            // On the main menu the flag is cleared on every frame. In other scenes it is cleared
            // only on the frame Escape is pressed.
            if (Application.loadedLevelName == "MainMenu")
            {
                if (CONTROLLER.canPressBackBtn)
                {
                    CONTROLLER.canPressBackBtn = false;
                }
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                CONTROLLER.canPressBackBtn = false;
            }
        }
    }

    protected void Start()
    {
        Vector2 topRightPos = new Vector2(Screen.width, Screen.height);
        Vector3 topRightWorldPoint = new Vector3(0f, 0f, 0f);
        topRightWorldPoint = this.renderCamera.ScreenToWorldPoint(new Vector3(topRightPos.x, topRightPos.y, -0.02f));
    }

    public void ShowMe()
    {
        CONTROLLER.CurrentPage = "aboutpage";
        base.gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
        // This keeps SHOWPOS's x and y but replaces its z with -0.01.
        base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -0.01f);
        // The logo goes to z -10 while the page is shown, and HideMe puts it back at 0.5.
        this.gameLogo.transform.localPosition = new Vector3(this.gameLogo.transform.localPosition.x, this.gameLogo.transform.localPosition.y, -10f);
        CONTROLLER.CanShowAd = false;
    }

    public void HideMe()
    {
        CONTROLLER.CanShowAd = true;
        this.gameLogo.transform.localPosition = new Vector3(this.gameLogo.transform.localPosition.x, this.gameLogo.transform.localPosition.y, 0.5f);
        base.gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
    }

    private void ShowMainMenu()
    {
        // Hiding first turns ads back on and restores the logo's depth before the splash page
        // appears.
        this.HideMe();
        SplashPage.instance.ShowMe();
    }
}

[Serializable]
public class LeaderBoardDetails
{
    // One row of the old leaderboard: LeaderBoard.LBDetail[0] to [9] list the top ten, LBDetail[10] is the player's own.
    public UILabel UserName;
    public UILabel Points;

    /// <summary>
    /// Both labels must be assigned beforehand, or setting their text fails.
    /// </summary>
    public void Show(string userName, string points)
    {
        UserName.text = userName;
        Points.text = points;
    }
}
