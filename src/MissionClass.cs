/// <summary>
/// Missions-mode progress: 20 categories of 15 missions each, except the last with 5. catVal and
/// tierVal (both from 1) name the mission being played. Loaded and saved by PlayerPrefsManager.
/// </summary>
public static class MissionClass
{
	public static int cLength = 20;
	public static MCatData[] mCatDat;
	public static int catVal = 1;
	public static int tierVal = 1;
	public static bool missionAcc = false;
	public static int hairIndex = 1;
	public static int CurrentServerMissionCount = 0;

	static MissionClass ()
	{
		mCatDat = new MCatData[cLength];
		for (int i = 0; i < cLength; i++) {
			mCatDat [i] = new MCatData ();
			mCatDat [i].mRawDat = new MRawData[i == cLength - 1 ? 5 : 15];
			for (int j = 0; j < mCatDat [i].mRawDat.Length; j++) {
				mCatDat [i].mRawDat [j] = new MRawData ();
			}
		}
	}
}
