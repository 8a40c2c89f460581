/*
 * Startup loader: Awake sets the target platform, then Start fills the over choices, builds one
 * default team from a JSON text asset, and fetches server settings and then the app update,
 * waiting for each step before the next. It then loads the MainMenu scene while a self-restarting
 * coroutine copies load progress into the progress bar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class PreloaderScript : MonoBehaviour {
	public TextAsset DefaultTeamList;
	public UIProgressBar ProgressBar;
	private AsyncOperation async = null;
	
	void Awake () {
		CONTROLLER.TargetPlatform = "android";
	}
	
	System.Collections.IEnumerator Start () {
		SetDefaultControllerVariables();
		yield return StartCoroutine(LoadDefaultTeamList());
		yield return StartCoroutine(ServerSettings.Instance.FetchServerSettings());
		yield return StartCoroutine(ServerSettings.Instance.FetchAppUpdate());
		StartCoroutine(LoadMainMenuScene());
	}
	
	void SetDefaultControllerVariables()
	{
		// Fills indices 0 to 4, so CONTROLLER.Overs must already hold at least five entries.
		CONTROLLER.Overs[0] = 1;
		CONTROLLER.Overs[1] = 2;
		CONTROLLER.Overs[2] = 3;
		CONTROLLER.Overs[3] = 5;
		CONTROLLER.Overs[4] = 1000; //infinite
	}
	
	System.Collections.IEnumerator LoadDefaultTeamList()
	{
       var node = SimpleJSON.JSONNode.Parse(DefaultTeamList.text);
		CONTROLLER.TeamInfo[] tempTeamList = new CONTROLLER.TeamInfo[1];
        // Only one team is built; its player count comes from the
        // cricket.team.PlayerDetails.player array.
        int PlayerCount = node["cricket"]["team"]["PlayerDetails"]["player"].Count;
        tempTeamList[0] = new CONTROLLER.TeamInfo();
        tempTeamList[0].teamName = "TeamName";
        tempTeamList[0].abbrevation = "TN";
        tempTeamList[0].PlayerList = new CONTROLLER.PlayerInfo[PlayerCount];
        for (int i = 0; i < PlayerCount; i++)
        {
			tempTeamList[0].PlayerList[i] = new CONTROLLER.PlayerInfo();
            tempTeamList[0].PlayerList[i].PlayerName = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_name"];
            tempTeamList[0].PlayerList[i].ShortName = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_sname"];
            tempTeamList[0].PlayerList[i].JerseyNumber = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_num"];
            tempTeamList[0].PlayerList[i].BattingHand = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_batHand"];
            tempTeamList[0].PlayerList[i].Style = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_batStyle"];
            tempTeamList[0].PlayerList[i].PlayerType = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_lp"];
            tempTeamList[0].PlayerList[i].DefaultPlayer = ""+node["cricket"]["team"]["PlayerDetails"]["player"][i]["_dp"];
        }
        CONTROLLER.TeamList = tempTeamList;
        // Yields once, so the caller's yield return waits a frame before the server fetches begin.
        yield return null;
	}
	
	System.Collections.IEnumerator LoadMainMenuScene()
	{
		// Waits one second after the fetches before the scene load starts.
		yield return new WaitForSeconds(1f);
		// Started before async is assigned; its first step yields a frame, so async is set by the
		// time progress is read.
		StartCoroutine(ShowSceneLoader());
		async = Application.LoadLevelAsync("MainMenu");
	}
	
	System.Collections.IEnumerator ShowSceneLoader()
	{
		yield return null;
		ProgressBar.value = async.progress;
		// Starts a fresh copy each frame instead of looping, and keeps going while this object
		// lives.
		StartCoroutine(ShowSceneLoader());
	}
}
