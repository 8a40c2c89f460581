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
}
