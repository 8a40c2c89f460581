/*
 * Mission tile that shows its id prefixed with "M" and tints an image by an integer state: -1
 * locked (red), 0 to 2 unlocked (white), 3 completed (green). The string overload maps "locked"
 * and "unlocked", while the two-argument overload stores a star count directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionsPrefab : MonoBehaviour {
	public Image MissionStateColor;
	public Text MissionId;
	
	private int MissionState = -1; //-1 loocked; 0 unlocked
	
	private Color MissionLocked;
	private Color MissionUnlocked;
	private Color MissionCompleted;
	
	void Start () 
	{
		MissionLocked = Color.red;
		MissionUnlocked = Color.white;
		MissionCompleted = Color.green;
	}

	public void SetMissionDetails (string _MissionId, string _MissionName, string _MissionState)
	{
		MissionId.text = "M"+_MissionId;

			SetMissionState(_MissionState);
	}
	
	public void SetMissionState(string _MissionState)
	{
		// Any other string leaves MissionState unchanged but still refreshes the tint.
		if(_MissionState == "locked")
		{
			MissionState =-1;
		}
		else if(_MissionState == "unlocked")
		{
			MissionState = 0;
		}

		SetMissionStateInUi();
	}
	
	public void SetMissionState(string _MissionState, int NumberOfStars)
	{
		MissionState = NumberOfStars;
		SetMissionStateInUi();
	}
	
	void SetMissionStateInUi()
	{
		// Values outside -1 to 3 match no case, so the tint stays as it was.
		switch(MissionState)
		{
		case -1:
			MissionStateColor.color = MissionLocked;
			break;
		case 0:
			MissionStateColor.color = MissionUnlocked;
			break;
		case 1:
			MissionStateColor.color = MissionUnlocked;
			break;
		case 2:
			MissionStateColor.color = MissionUnlocked;	
			break;
		case 3:
			MissionStateColor.color = MissionCompleted;	
			break;
		}
	}

}
