using UnityEngine;

/// <summary>
/// The mission being played in the Ground scene: its target and the stars earned.
/// </summary>
public class Missions : MonoBehaviour
{
	public static Missions instance;
	public int stars = 3;
	public string targetTxt = string.Empty;
	/// <summary>
	/// The runs the mission asks for, within CONTROLLER.totalOvers * 6 balls (GameModel ends the innings on them).
	/// </summary>
	public int targetRuns;
	private int wickets = 0;

	void Awake ()
	{
		instance = this;
		if (CONTROLLER.gameMode == "missionsmode") {
			PlayerPrefsManager.LoadMissionBlock ();
			SetScoreTarget ();
		}
	}

	/// <summary>
	/// Each wicket that falls costs a star; a continue takes the wicket back and GameOverScreen gives the star back.
	/// </summary>
	void Update ()
	{
		if (CONTROLLER.currentMatchWickets > wickets) {
			stars -= CONTROLLER.currentMatchWickets - wickets;
		}
		wickets = CONTROLLER.currentMatchWickets;
	}

	public string GetMissionDescText ()
	{
		return "MISSION " + MissionClass.catVal + "-" + MissionClass.tierVal + ": Score " + targetRuns + " runs in " + (CONTROLLER.totalOvers * 6) + " balls before 3 wickets fall.";
	}

	public void ResetValues ()
	{
		stars = 3;
		wickets = 0;
		MissionClass.missionAcc = false;
	}

	/// <summary>
	/// Reads the target of MissionClass.catVal/tierVal from the table Resources "MissionTable" (category,tier,runs,balls).
	/// </summary>
	public void SetScoreTarget ()
	{
		foreach (string row in (Resources.Load ("MissionTable") as TextAsset).text.Split ('\n')) {
			string[] cell = row.Split (',');
			if (cell [0] == string.Empty + MissionClass.catVal && cell [1] == string.Empty + MissionClass.tierVal) {
				targetRuns = int.Parse (cell [2]);
				CONTROLLER.totalOvers = int.Parse (cell [3]) / 6;
			}
		}
		targetTxt = "TARGET: " + targetRuns + " RUNS IN " + (CONTROLLER.totalOvers * 6) + " BALLS";
	}

	/// <summary>
	/// At the end of the innings: the mission is accomplished when the target is reached. Stars beyond the mission's
	/// best earn 500 coins each and count to the category's stars, and the best is raised to them and saved
	/// (GameOverScreen.SetStars shows them).
	/// </summary>
	public void CheckTarget ()
	{
		MissionClass.missionAcc = CONTROLLER.currentMatchScores >= targetRuns;
		MRawData mission = MissionClass.mCatDat [MissionClass.catVal - 1].mRawDat [MissionClass.tierVal - 1];
		if (MissionClass.missionAcc && stars > mission.starsPerMission) {
			UserProfile.Coins += 500 * (stars - mission.starsPerMission);
			UserProfile.EarnedCoins += 500 * (stars - mission.starsPerMission);
			MissionClass.mCatDat [MissionClass.catVal - 1].starsPerCat += stars - mission.starsPerMission;
			mission.starsPerMission = stars;
			PlayerPrefsManager.SaveMissionBlock ();
			PlayerPrefsManager.SaveCoins ();
		}
	}
}
