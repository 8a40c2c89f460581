/*
 * Builds the team selection page from the first team in CONTROLLER.TeamList and controls the step
 * into a match. Awake registers the instance and marks CONTROLLER as being on team management.
 * Start adds one labelled child object per player, then attaches listeners after 0.1 seconds.
 * LoadNextScene validates the selection and, only if it passes, shows a preloader and loads the
 * Ground scene one second later. Going back reopens the splash page's instructions and destroys
 * this page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TeamManagement : MonoBehaviour
{
    public static TeamManagement instance;
    int selectedPlayers;
    int CurrentItemSnapped = 0;
    Camera renderCamera;

    protected void Awake()
    {
        instance = this;
        CONTROLLER.isTeamManagement = true;
        CONTROLLER.CurrentPage = "teammanagementpage";
        renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
    }

    protected IEnumerator Start()
    {
        Vector2 screenPos = new Vector2(Screen.width, Screen.height);

        Vector3 newPos = new Vector3(0, 0, 0);

        newPos = renderCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, -0.02f));

        ListThePlayerNames();

        yield return new WaitForSeconds(0.1f);
        addEventListener();
    }

    private void addEventListener()
    {
    }

    private void ListThePlayerNames()
    {
        foreach (CONTROLLER.PlayerInfo player in CONTROLLER.TeamList[0].PlayerList)
        {
            // Each player becomes a child object named by the short name, with a UILabel showing
            // the full player name.
            GameObject row = new GameObject(player.ShortName);
            row.transform.parent = transform;
            row.AddComponent<UILabel>().text = player.PlayerName;
        }
    }

    private bool ValidatePlayerNames()
    {
        int selectedCount = 0;
        int foreignPlayers = 0;
        // A player counts as selected only when DefaultPlayer is the string "1".
        foreach (CONTROLLER.PlayerInfo player in CONTROLLER.TeamList[0].PlayerList)
            if (player.DefaultPlayer == "1")
                selectedCount++;

        if (foreignPlayers > 4)
        {
            ShowErrorPopup("Maximum four foreign players are allowed in your team!", 0);
            return false;
        }

        // The selection must equal totalWickets + 1. With 10 wickets, 12 selected players gives
        // "only 11", 9 gives "should select 11", and only exactly 11 saves the team list and
        // returns true.
        if (selectedCount > CONTROLLER.totalWickets + 1){
            ShowErrorPopup("You can select only " + (CONTROLLER.totalWickets + 1) + " players to play this match.", 0);
            return false;
        } else if (selectedCount < CONTROLLER.totalWickets + 1) {
            ShowErrorPopup("You should select " + (CONTROLLER.totalWickets + 1) + " players to play this match.", 0);
            return false;
        }
        else if ( selectedCount == (CONTROLLER.totalWickets+1) )
        {
            SavePlayerPrefs.SetTeamList();
        }

        return true;
    }



    private void LoadNextScene()
    {
        // The flag is cleared before validation, so it stays false even when validation fails and
        // this page remains open.
        CONTROLLER.isTeamManagement = false;
        if (ValidatePlayerNames())
            StartCoroutine(LoadGroundScene());
    }

    private IEnumerator LoadGroundScene()
    {
        CONTROLLER.CurrentPage = string.Empty;
        GameObject prefabGO = Resources.Load("Prefabs/Preloader") as GameObject;
        GameObject tempGO = Instantiate(prefabGO);
        tempGO.name = "Preloader";
        tempGO.transform.localPosition = new Vector3(0, 0, 0.4f);

        // The preloader stays on screen for one second before the asynchronous scene load begins.
        yield return new WaitForSeconds(1);

        Application.LoadLevelAsync("Ground");
    }

    private void GoToPreviousPage()
    {
        // The instructions are opened through SplashPage's static instance before this page
        // destroys itself.
        SplashPage.instance.ShowInstructionPage();
        HideMe();
    }

    private void UpdateText()
    {
    }


    private void ShowErrorPopup(string str, int action)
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

    public void UIScrollerSnapped()
    {
    }

    public void ShowMe()
    {
        gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0.6f);
    }

    public void HideMe()
    {
        gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
        // Unlike SplashPage.HideMe, this destroys the page; the static instance is not cleared
        // here. Unused assets are unloaded afterwards to free resources that are no longer
        // referenced.
        Destroy(this.gameObject);
        Resources.UnloadUnusedAssets();
    }
}
