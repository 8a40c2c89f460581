using UnityEngine;

/// <summary>
/// Missions page of the MainMenu scene.
/// </summary>
public class MissionsMode : MonoBehaviour
{
	public GameObject missionsUi;
	// A line a category: its stars, then each mission's.
	public UILabel list;

	public void ShowMe (bool show)
	{
		NGUITools.SetActive (missionsUi, show);
		if (!show)
			return;
		PlayerPrefsManager.LoadMissionBlock ();
		list.text = string.Empty;
		for (int i = 0; i < MissionClass.cLength; i++) {
			list.text += (i == 0 ? "" : "\n") + "C" + (i + 1) + " (" + MissionClass.mCatDat [i].starsPerCat + " stars):";
			foreach (MRawData mission in MissionClass.mCatDat [i].mRawDat)
				list.text += " " + mission.starsPerMission;
		}
	}

	/// <summary>
	/// A mission's button, named after its category and tier ("1-2"), plays that mission.
	/// </summary>
	public void MissionClicked ()
	{
		string[] mission = UICamera.selectedObject.name.Split ('-');
		MissionClass.catVal = int.Parse (mission [0]);
		MissionClass.tierVal = int.Parse (mission [1]);
		ScriptHandler.Instance.LoadGroundScene ("missionsmode");
	}
}
