/*
 * Shows one of four group-play setup panels, chosen by a lowercase page key. Any other key only
 * logs a message. The first instance to run Start becomes the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class GroupPlayModeScript : MonoBehaviour
{
    public static GroupPlayModeScript Instance;
    public GameObject ChooseRoomType, ChooseOvers, ChoosePrivateRoomType, WaitForPlayers;
    public InputField PlayerName, PlayerId;
    public ToggleGroup RoomType, Overs, PrivateRoomType;

    public Text[] PlayerList;
    public Text RoomId, Countdown;

    void Start()
    {
        if(Instance == null)
        { 
            Instance = this;
        }
    }
    /// <summary>
    /// Only activates the chosen panel and never deactivates the others, so a panel shown earlier
    /// stays active.
    /// </summary>
    public void ShowMe(string PageName)
    {
        switch (PageName)
        {
            case "chooseroomtype":
                ChooseRoomType.SetActive(true);
                break;
            case "chooseovers":
                ChooseOvers.SetActive(true);
                break;
            case "chooseprivateroomtype":
                ChoosePrivateRoomType.SetActive(true);
                break;
            case "waitforplayers":
                WaitForPlayers.SetActive(true);
                break;
            default:
                Debug.Log("Wrong Page");
                break;
        }
    }
}
