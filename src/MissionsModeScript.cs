/*
 * Missions mode entry point, reached through the static Instance that the first copy sets in
 * Start. ShowMissionsMode loads the Ground scene asynchronously whether or not a SuperOverDetail
 * preference exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SimpleJSON;

public class MissionsModeScript : MonoBehaviour {

	public static MissionsModeScript Instance;
	
	public GameObject MissionsMode;
	
	public GameObject ContinuePopup;
	
	public GridLayoutGroup MissionsGrid;
	
	public List<MissionsPrefab> MissionsList = new List<MissionsPrefab>();
	
	void Start()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}
	
	public void ShowMissionsMode()
	{
		if(PlayerPrefs.HasKey("SuperOverDetail"))
		{
            Application.LoadLevelAsync("Ground");
        } else {
			Application.LoadLevelAsync("Ground");
		}
	}
}
