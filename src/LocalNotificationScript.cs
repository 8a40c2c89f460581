/*
 * Schedules Android local notifications through a native plugin object. Pending notifications are
 * cancelled whenever the app regains focus; when it loses focus, a general pair and one
 * mission-progress reminder are scheduled. Awake sets the static instance, builds the native
 * bridge if none is assigned, fills the message list and cancels anything pending. All scheduling
 * goes through StartScheduleNotification. Its IDs fall into two ranges: below 1000 is the mission
 * reminder, and 1000 plus a list index is a general or bonus message.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalNotificationScript : MonoBehaviour
{
    public static LocalNotificationScript instance = null;
    private List<string> notificationTexts = new List<string>();
    private long _duration = 259200L;
    private double DynamicDelay = 2.592E+08;              // milli    = 3 days
    private double Generaldelay = 4.32E+08;              // milli    = 5 days
    public bool testing = false;
    private bool[] notibool = new bool[5];
    public AndroidJavaObject objNative;
    private AndroidJavaObject playerActivityContext;

    public static int GeneralNotifiationLength;


    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        if (testing)
        {
            // Testing shortens the delays to 30 and 60 seconds so scheduled messages appear
            // quickly.
            DynamicDelay = 30000;
            Generaldelay = 60000;
        }

        if (objNative == null)
        {
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            playerActivityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass unityclass = new AndroidJavaClass("com.solvira.nativeLocalNotification.NativeNotification");
            if (unityclass != null)
            {
                objNative = unityclass.CallStatic<AndroidJavaObject>("instance");
                objNative.Call("setActivity", playerActivityContext);
                objNative.Call("setContext", playerActivityContext);
            }
        }

        // Indices 0 and 1 are the general messages used by ScriptingGeneralNotification; indices 2
        // onward are the bonus messages used by SetBonusNotifications.
        notificationTexts.Add("It's time to rank up in the Leaderboards.");
        notificationTexts.Add("Compete in multiplayer to earn more coins!");

        notificationTexts.Add("Come and get your bonus coins today!");
        notificationTexts.Add("Get one 2x bonus in multiplayer.");
        notificationTexts.Add("You have not claimed your bonus coins.");
        notificationTexts.Add("2x Multiplayer bonus is here!");
        notificationTexts.Add("Come and get your bonus coins today!");
        notificationTexts.Add("Extra Extra! Get your bonus coins today!");
        notificationTexts.Add("Your 2x multiplayer bonus is waiting.");

        objNative.Call("cancelNotificationFromUnity");
        objNative.Call("setGeneralNotifiactionLength", notificationTexts.Count.ToString());
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            objNative.Call("cancelNotificationFromUnity");
        }
        else
        {
            ScriptingGeneralNotification();
            ScriptingDynamicNotification();
        }
    }


    /*
		it will take time in between the notification in milliseconds, 
		Notification ID (e.g 11),
		This will share notification which message may be it's reminder or general.
	*/
    public void StartScheduleNotification(string notificationId, double delay, string notificationtxt, string title, int index)
    {
        // int.Parse throws for a non-numeric ID; only reminder IDs below 1000 save their index
        // under "RepeatNoti".
        if (int.Parse(notificationId) < 1000)
        {
            PlayerPrefs.SetInt("RepeatNoti", index);
        }

        objNative.Call("intializeTheNotifications", notificationId, delay, notificationtxt, title);
    }



    public void ScriptingDynamicNotification()
    {
        PlayerPrefsManager.LoadMissionBlock();
        int currentMission = 0;
        int currentLevel = 0;
        int starsRemaining = 0;
        int numberOfMission = MissionClass.CurrentServerMissionCount;
        bool missionCompleteFlag = false;
        string notifyText = string.Empty;

        // Finds the first level, in mission then level order, that has fewer than 3 stars. For
        // example, 1 star at mission index 2, level index 4 gives "2 stars left in Mission 3-5".
        // The sentinel text set on a hit makes the next outer pass break.
        for (int mission = 0; mission < numberOfMission; mission++)
        {
            if (notifyText == "there is value")
            {
                break;
            }

            int maxLevel = 15;
            // Mission index 19 is checked over 5 levels; every other mission is checked over 15.
            if (mission == 19)      // total_Missions
            {
                maxLevel = 5; //total value of mission list for boss mission;
            }

            for (int level = 0; level < maxLevel; level++)
            {
                starsRemaining = 3 - MissionClass.mCatDat[mission].mRawDat[level].starsPerMission;
                if (starsRemaining > 0)
                {
                    currentMission = mission + 1;
                    currentLevel = level + 1; // In order to get 15 rather than 14
                    notifyText = "there is value";
                    break;
                }
            }

            // starsRemaining can only be 0 here when no earlier level had a gap, so reaching the
            // last mission with 0 means every level holds 3 stars.
            if (mission == (numberOfMission - 1) && (starsRemaining == 0))
            {
                missionCompleteFlag = true;
            }
        }

        if (starsRemaining > 1)
        {
            notifyText = "You still have " + starsRemaining + " stars left in Mission " + currentMission + "-" + currentLevel + ".";
        }
        else if (starsRemaining == 1)
        {
            notifyText = "You still have " + starsRemaining + " star left in Mission " + currentMission + "-" + currentLevel + ".";
        }
        else if (starsRemaining == 0)
        {
            // With at least one mission, 0 means all missions are complete and nothing is
            // scheduled; the challenge text is used only when the mission count is 0 or less.
            if (!missionCompleteFlag)
            {
                notifyText = "Try missions mode to challenge yourself.";
            }
            else
            {
                return;
            }
        }

        StartScheduleNotification("1", DynamicDelay, notifyText, "Bat Attack Cricket", 0);
    }

    public void checkGeneralLength(string length)
    {
        LocalNotificationScript.GeneralNotifiationLength = int.Parse(length);
    }

    public void ScriptingGeneralNotification()
    {
        int numberOfnoti = 0;
        for (int i = 0; i < 2; i++)
        {
            numberOfnoti = numberOfnoti + 1;
            // IDs 1000 and 1001 fire at one and two times Generaldelay, which is normally 5 and 10
            // days.
            StartScheduleNotification((1000 + i).ToString(), (Generaldelay * numberOfnoti), notificationTexts[i], "Bat Attack Cricket", 222);
        }
    }


    public void SetBonusNotifications(long timeVal)
    {
        // Converts seconds to milliseconds. After the first message the base resets to one day, so
        // with timeVal 3600, IDs 1002 to 1008 land after 1 hour, then after 2, 3, and so on up to
        // 7 days.
        timeVal = timeVal * 1000;
        int numberOfnoti = 0;
        for (int i = 2; i < notificationTexts.Count; i++)
        {
            numberOfnoti = numberOfnoti + 1;

            Debug.Log("SetBonusNotifications: " + timeVal);
            StartScheduleNotification((1000 + i).ToString(), (timeVal * numberOfnoti), notificationTexts[i], "Bat Attack Cricket", 222);
            if (testing)
            {
                timeVal = 90000L;
            }
            else
            {
                timeVal = 1000 * 3600 * 24; //= 86400000 // 1 day
            }
        }
    }
}
