/*
 * Builds a static lookup of tuning numbers for batting shots, keyed by shot name plus a suffix.
 * InitShotVariables must run before any read, because optimalShotTable stays null until then, and
 * each call replaces the dictionary with a fresh one. Every shot gets two entries,
 * "<shot>OptimalShotLength" and "<shot>OptimalShotFrame". Callers therefore build a key from the
 * shot name and the exact, case-sensitive suffix.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShotVariables: MonoBehaviour
{
	/// <summary>
	/// Holds 62 entries, two for each of 31 shots. Frame values are whole numbers stored as float,
	/// so reading them as int needs an explicit cast.
	/// </summary>
	public static Dictionary<string, float> optimalShotTable;

    public static void InitShotVariables()
    {
		// Because each call starts from a fresh dictionary, repeated initialization causes no
		// duplicate-key error, but Add throws if any key below is listed twice.
		optimalShotTable = new Dictionary<string, float>();

		// Length values lie between 16 (loftStraight) and 18.1 (lateCutLowHeight); frame values
		// lie between 6 (squareDrive) and 25 (straightDrive).
		optimalShotTable.Add("squareDriveOptimalShotLength", 17.5f);
		optimalShotTable.Add("squareDriveOptimalShotFrame", 6);

		optimalShotTable.Add("lateCutOptimalShotLength", 17.7f);
		optimalShotTable.Add("lateCutOptimalShotFrame", 15);

		optimalShotTable.Add("squareCutOptimalShotLength", 17.3f);
		optimalShotTable.Add("squareCutOptimalShotFrame", 14);

		optimalShotTable.Add("straightDriveOptimalShotLength", 17f);
		optimalShotTable.Add("straightDriveOptimalShotFrame", 25);

		optimalShotTable.Add("reverseSweepOptimalShotLength", 16.2f);
		optimalShotTable.Add("reverseSweepOptimalShotFrame", 8);

		optimalShotTable.Add("coverDriveOptimalShotLength", 17.6f);
		optimalShotTable.Add("coverDriveOptimalShotFrame", 13);

		optimalShotTable.Add("defenseOptimalShotLength", 17f);
		optimalShotTable.Add("defenseOptimalShotFrame", 14);

		optimalShotTable.Add("hookShotOptimalShotLength", 17.1f);
		optimalShotTable.Add("hookShotOptimalShotFrame", 10);

		optimalShotTable.Add("legGlanceOptimalShotLength", 17f);
		optimalShotTable.Add("legGlanceOptimalShotFrame", 12);

		optimalShotTable.Add("offDriveOptimalShotLength", 17.1f);
		optimalShotTable.Add("offDriveOptimalShotFrame", 16);

		optimalShotTable.Add("onDriveOptimalShotLength", 16.2f);
		optimalShotTable.Add("onDriveOptimalShotFrame", 20);

		optimalShotTable.Add("pullShotOptimalShotLength", 17f);
		optimalShotTable.Add("pullShotOptimalShotFrame", 14);

		optimalShotTable.Add("sweepOptimalShotLength", 16.8f);
		optimalShotTable.Add("sweepOptimalShotFrame", 13);

		optimalShotTable.Add("loftOffSideOptimalShotLength", 16.2f);
		optimalShotTable.Add("loftOffSideOptimalShotFrame", 14);

		optimalShotTable.Add("loftLegSideOptimalShotLength", 16.1f);
		optimalShotTable.Add("loftLegSideOptimalShotFrame", 13);

		// Indexing the table with a key not listed here throws KeyNotFoundException, while
		// TryGetValue returns false instead.
		optimalShotTable.Add("loftStraightOptimalShotLength", 16f);
		optimalShotTable.Add("loftStraightOptimalShotFrame", 15);

		optimalShotTable.Add("insideOutCoverDriveOptimalShotLength", 17.1f);
		optimalShotTable.Add("insideOutCoverDriveOptimalShotFrame", 9);

		optimalShotTable.Add("lateSquareDriveOptimalShotLength", 17.5f);
		optimalShotTable.Add("lateSquareDriveOptimalShotFrame", 10);

		optimalShotTable.Add("legGlanceYorkerLengthOptimalShotLength", 17.5f);
		optimalShotTable.Add("legGlanceYorkerLengthOptimalShotFrame", 7);

		optimalShotTable.Add("backFootStraightDriveOptimalShotLength", 17.5f);
		optimalShotTable.Add("backFootStraightDriveOptimalShotFrame", 13);

		optimalShotTable.Add("backFootDefenseHighBallOptimalShotLength", 17.8f);
		optimalShotTable.Add("backFootDefenseHighBallOptimalShotFrame", 20);

		optimalShotTable.Add("frontFootOffSideDefenseOptimalShotLength", 17f);
		optimalShotTable.Add("frontFootOffSideDefenseOptimalShotFrame", 14);

		optimalShotTable.Add("extraCoverDriveOptimalShotLength", 17f);
		optimalShotTable.Add("extraCoverDriveOptimalShotFrame", 12);

		optimalShotTable.Add("lateCutLowHeightOptimalShotLength", 18.1f);
		optimalShotTable.Add("lateCutLowHeightOptimalShotFrame", 15);

		optimalShotTable.Add("backFootOffDriveOptimalShotLength", 17f);
		optimalShotTable.Add("backFootOffDriveOptimalShotFrame", 11);

		optimalShotTable.Add("backFootOnDriveOptimalShotLength", 17.4f);
		optimalShotTable.Add("backFootOnDriveOptimalShotFrame", 12);

		optimalShotTable.Add("paddleSweepOptimalShotLength", 16.8f);
		optimalShotTable.Add("paddleSweepOptimalShotFrame", 13);

		optimalShotTable.Add("lowPullShotOptimalShotLength", 17.6f);
		optimalShotTable.Add("lowPullShotOptimalShotFrame", 17);

		optimalShotTable.Add("straightDrivePowerShotOptimalShotLength", 16.8f);
		optimalShotTable.Add("straightDrivePowerShotOptimalShotFrame", 16);

		optimalShotTable.Add("powerfulSweepShotOptimalShotLength", 16.8f);
		optimalShotTable.Add("powerfulSweepShotOptimalShotFrame", 16);

		// A new shot needs both its Length and Frame keys to keep the two-entries-per-shot pattern
		// that every listed shot follows.
		optimalShotTable.Add("frontFootOffDriveOptimalShotLength", 16.8f);
		optimalShotTable.Add("frontFootOffDriveOptimalShotFrame", 14);
    }
}
