/*
 * Shows and hides the endless-mode lost-wicket and game-over panels, pausing the game while either
 * is up. While a panel is up, CONTROLLER.CurrentPage holds that panel's key, and the previous page
 * waits in PageFrom. The first instance to run Start becomes the static instance.
 */
using UnityEngine;
using System.Runtime.CompilerServices;


public class EndlessModeUiManager : MonoBehaviour
{
    public static EndlessModeUiManager instance;
    public GameObject
        LostWicketUi,
        GameOverUi;

    /// <summary>
    /// Holds one saved page, so calling a Show method again before the matching Hide replaces what
    /// is stored.
    /// </summary>
    private string PageFrom = string.Empty;

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// The button index is the name's text before the first underscore, so "3_x" gives 3. int.Parse
    /// throws if that text is not a number. Only index 3 also lowers the wicket count.
    /// </summary>
    public void LostWicketEvents(GameObject CurrentButton)
    {
        Debug.Log("Button Clicked :: " + CurrentButton.name);       // name of the gameobject

        int buttonindex = int.Parse(CurrentButton.name.Split('_')[0]);

        switch (buttonindex)
        {
            case 1:
                HideLostWicket();
                break;
            case 2:
                HideLostWicket();
                break;
            case 3:
                HideLostWicket();
                CONTROLLER.currentMatchWickets -= 1; // get the lives back
                break;
            default:
                Debug.LogError("Wrong button event");
                break;
        }
    }

    /// <summary>
    /// Pauses play and saves the current page. HideLostWicket unpauses, restores it and goes on with the next ball.
    /// </summary>
    public void ShowLostWicket()
    {
        GameModel.instance.GamePaused(true);
        LostWicketUi.SetActive(true);

        PageFrom = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = "em-lostwicket";
    }

    public void HideLostWicket()
    {
        GameModel.instance.GamePaused(false);
        LostWicketUi.SetActive(false);

        CONTROLLER.CurrentPage = PageFrom;
        PageFrom = string.Empty;
        // Called after the page is restored, so play goes on with the page that was active before
        // the panel.
        GameModel.instance.AnimationCompleted();
    }

    public void GameOverEvents()
    {
    }

    public void ShowGameOver()
    {
        GameModel.instance.GamePaused(true);
        GameOverUi.SetActive(true);

        PageFrom = CONTROLLER.CurrentPage;
        CONTROLLER.CurrentPage = "gameoverpage";
    }

    public void HideGameOver()
    {
        GameModel.instance.GamePaused(false);
        GameOverUi.SetActive(false);

        CONTROLLER.CurrentPage = PageFrom;
        PageFrom = string.Empty;
    }
}
