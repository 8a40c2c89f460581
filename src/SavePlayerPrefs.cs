/*
 * Persists game state to PlayerPrefs as delimited strings built from static CONTROLLER fields,
 * calling PlayerPrefs.Save after each write. Team rosters become an XML-like document, while login
 * details, settings and the super over level are joined with '|'. LoadUserLoginDetails is the only
 * reader shown, and it expects the exact layout that SaveUserLoginDetails and SetLoginStatus
 * write.
 */
using UnityEngine;

public class SavePlayerPrefs : MonoBehaviour 
{
	public static void SetTeamList() 
	{
		if(CONTROLLER.STORE == "facebook")//no need to save team details for FB version
		{
			return;
		}

		string teamString = string.Empty;
		// The roster is built by plain concatenation into one root element, with one team element
		// per TeamList entry, each holding a PlayerDetails element of self-closing player
		// elements.
		teamString += "<cricket>";
		for(int i=0; i<CONTROLLER.TeamList.Length; i++)
		{
			teamString += "<team name=\"" + CONTROLLER.TeamList[i].teamName + "\" abbrevation=\"" + CONTROLLER.TeamList[i].abbrevation + "\">";
			teamString += "<PlayerDetails>";
			for(int j=0; j<CONTROLLER.TeamList[i].PlayerList.Length; j++)
			{
				teamString += "<player";
				teamString += " name=\"" + CONTROLLER.TeamList[i].PlayerList[j].PlayerName + "\"";
				teamString += " sname=\"" + CONTROLLER.TeamList[i].PlayerList[j].ShortName + "\"";
				teamString += " num=\"" + CONTROLLER.TeamList[i].PlayerList[j].JerseyNumber + "\"";
				teamString += " batHand=\"" + CONTROLLER.TeamList[i].PlayerList[j].BattingHand + "\"";
				teamString += " batStyle=\"" + CONTROLLER.TeamList[i].PlayerList[j].Style + "\"";
				teamString += " lp=\"" + CONTROLLER.TeamList[i].PlayerList[j].PlayerType + "\"";
				teamString += " dp=\"" + CONTROLLER.TeamList[i].PlayerList[j].DefaultPlayer + "\"";				
				teamString += "/>";
			}
			teamString += "</PlayerDetails>";
			teamString += "</team>";
		}
		teamString += "</cricket>";
        // Three modes also get their own key; every other mode is stored only under the shared key
        // below.
        if(CONTROLLER.gameMode == "superover")
        {
            PlayerPrefs.SetString("superoverteamlist",teamString);
            PlayerPrefs.Save();
        }
        else if(CONTROLLER.gameMode == "slogover")
        {
            PlayerPrefs.SetString("slogoverteamlist",teamString);
            PlayerPrefs.Save();  
        }
        else if(CONTROLLER.gameMode == "chasetarget")
        {
             PlayerPrefs.SetString("chasetargetteamlist",teamString);
            PlayerPrefs.Save();  
        }
        
		// Runs for every mode, so "teamlist" always holds the most recently saved roster.
		PlayerPrefs.SetString("teamlist",teamString);
		PlayerPrefs.Save();
	}
	
	public static void SetLoginStatus()
	{
		PlayerPrefs.SetInt("LoginStatus",CONTROLLER.LoginStatus);
		PlayerPrefs.Save();
	}
	
	public static void SaveUserLoginDetails()
	{
		string _userDetailsLoginString = string.Empty;
		_userDetailsLoginString += CONTROLLER.UserID+"|";
		_userDetailsLoginString += CONTROLLER.UserName;
		PlayerPrefs.SetString("UserLoginDetails",_userDetailsLoginString);
		PlayerPrefs.Save();
	}
	
	//Read back at start as SaveUserLoginDetails and SetLoginStatus write them
	public static void LoadUserLoginDetails()
	{
		if(PlayerPrefs.HasKey("UserLoginDetails"))
		{
			// A limit of two keeps any '|' inside the name: "42|a|b" splits into "42" and "a|b".
			string[] _userDetails = PlayerPrefs.GetString("UserLoginDetails").Split(new char[] {'|'}, 2);
			CONTROLLER.UserID = _userDetails[0];
			CONTROLLER.UserName = _userDetails[1];
		}
		// Read even when no login details are stored, so it falls back to 0.
		CONTROLLER.LoginStatus = PlayerPrefs.GetInt("LoginStatus", 0);
	}
	
	public static void SetSettingsList()
	{
		string settingsString = string.Empty;
		// Five fields are stored in a fixed order: BGMusicVal, GameMusicVal, isMuted,
		// shotIndicator, BGMLanguage.
		settingsString += CONTROLLER.BGMusicVal + "|";
		settingsString += CONTROLLER.GameMusicVal + "|";
		settingsString += CONTROLLER.isMuted + "|";
		settingsString += CONTROLLER.shotIndicator + "|";
		settingsString += CONTROLLER.BGMLanguage;
		PlayerPrefs.SetString("Settings",settingsString);
		PlayerPrefs.Save();
	}
	
	//Save SuperOver level
	public static void SetSuperOverLevelDetails()
	{
		string _levelString = string.Empty;
		// The stored value ends with a separator, e.g. level 3 is saved as "3|".
		_levelString += CONTROLLER.CurrentLevelCompleted + "|";
		PlayerPrefs.SetString("SuperOverLevelDetail", _levelString);
		PlayerPrefs.Save();
	}
}
