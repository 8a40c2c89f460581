/*
 * Checks that the prefs layer saves and reloads the user profile, the mission block and the team
 * list. Each test sets values in the static game state, saves through PlayerPrefsManager or
 * SavePlayerPrefs, clears or overwrites that state, then loads and asserts. The first load in each
 * test assumes nothing is stored yet. The mission test also writes raw strings straight into
 * ObscuredPrefs to see how a load copes with category and mission counts that differ from the
 * current layout.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class PrefsTests : Fresh
{
	[Fact]
	public void UserProfileRoundTripsAndFirstLoadWritesDefaults ()
	{
		// The 7 shows that a first load overwrites memory with the default: 7 becomes 0, and the
		// TC key exists afterwards because defaults are written out.
		UserProfile.Coins = 7;
		PlayerPrefsManager.LoadUserProfile ();
		Assert.Equal (0, UserProfile.Coins);
		Assert.True (UserProfile.ShowCloudSync);
		Assert.True (CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.HasKey ("TC"));

		UserProfile.Coins = 1200;
		UserProfile.EarnedCoins = 300;
		UserProfile.PlayerId = 42;
		UserProfile.PlayerName = "Asha";
		UserProfile.EndlessModeTopScore = 88;
		SettingsPrefs.sfxState = true;
		SettingsPrefs.selectedGender = true;
		PlayerPrefsManager.SaveUserProfile ();
		// Every field is zeroed before the reload, so each assertion below can pass only if the
		// value came from storage.
		UserProfile.Coins = UserProfile.EarnedCoins = UserProfile.PlayerId = UserProfile.EndlessModeTopScore = 0;
		UserProfile.PlayerName = string.Empty;
		SettingsPrefs.sfxState = SettingsPrefs.selectedGender = false;

		PlayerPrefsManager.LoadUserProfile ();
		Assert.Equal (1200, UserProfile.Coins);
		Assert.Equal (300, UserProfile.EarnedCoins);
		Assert.Equal (42, UserProfile.PlayerId);
		Assert.Equal ("Asha", UserProfile.PlayerName);
		Assert.Equal (88, UserProfile.EndlessModeTopScore);
		Assert.True (SettingsPrefs.sfxState);
		Assert.True (SettingsPrefs.selectedGender);
	}

	[Fact]
	public void MissionBlockRoundTripsStarsAndRuns ()
	{
		PlayerPrefsManager.LoadMissionBlock ();
		// A fresh load gives category 0 fifteen missions and category 19 five. The raw strings
		// later in this test are checked against that uneven shape.
		Assert.Equal (15, MissionClass.mCatDat [0].mRawDat.Length);
		Assert.Equal (5, MissionClass.mCatDat [19].mRawDat.Length);

		MissionClass.mCatDat [2].runsPerCat = 140;
		MissionClass.mCatDat [2].starsPerCat = 5;
		MissionClass.mCatDat [2].mRawDat [4].starsPerMission = 3;
		MissionClass.mCatDat [19].mRawDat [4].starsPerMission = 2;
		PlayerPrefsManager.SaveMissionBlock ();
		PlayerPrefsManager.LoadMissionBlock ();

		Assert.Equal (20, MissionClass.cLength);
		Assert.Equal (140, MissionClass.mCatDat [2].runsPerCat);
		Assert.Equal (5, MissionClass.mCatDat [2].starsPerCat);
		Assert.Equal (3, MissionClass.mCatDat [2].mRawDat [4].starsPerMission);
		// Category 19's stars come back through lastAcqStars. Mission 5 of category 2, never set,
		// stays 0.
		Assert.Equal (2, MissionClass.mCatDat [19].mRawDat [4].lastAcqStars);
		Assert.Equal (0, MissionClass.mCatDat [2].mRawDat [5].starsPerMission);

		// Saved by a version with two categories (the last of five missions), then by one with 21.
		ObscuredPrefs.SetString ("MMB_C", "C1,10,3|C2,4,1");
		// The second '|' part of each key belongs to index 1: 'C2,4,1' gives runsPerCat 4, and
		// '21000' gives stars 2, 1, 0 from the front, while the array keeps its 15 slots.
		ObscuredPrefs.SetString ("MMB_IM", "300000000000000|21000");
		PlayerPrefsManager.LoadMissionBlock ();
		Assert.Equal (4, MissionClass.mCatDat [1].runsPerCat);
		Assert.Equal (new [] { 2, 1, 0 }, MissionClass.mCatDat [1].mRawDat.Take (3).Select (m => m.starsPerMission));
		Assert.Equal (15, MissionClass.mCatDat [1].mRawDat.Length);
		// A category beyond the stored parts reads 0 stars after this load.
		Assert.Equal (0, MissionClass.mCatDat [19].mRawDat [4].starsPerMission);
		PlayerPrefsManager.SaveMissionBlock ();
		// Saving after the short load writes all twenty categories back.
		Assert.Equal (20, ObscuredPrefs.GetString ("MMB_C").Split ('|').Length);

		ObscuredPrefs.SetString ("MMB_C", string.Join ("|", Enumerable.Range (1, 21).Select (i => "C" + i + ",0,0")));
		// Twenty-one parts of fifteen 1s still leave category 19 with five missions set to 1, so
		// surplus data does not resize the arrays.
		ObscuredPrefs.SetString ("MMB_IM", string.Join ("|", Enumerable.Repeat (new string ('1', 15), 21)));
		PlayerPrefsManager.LoadMissionBlock ();
		Assert.Equal (1, MissionClass.mCatDat [19].mRawDat [4].starsPerMission);
		Assert.Equal (5, MissionClass.mCatDat [19].mRawDat.Length);
	}

	[Fact]
	public void TeamListIsSavedUnderTheModeKeyExceptOnFacebook ()
	{
		CONTROLLER.TeamList = new [] { new CONTROLLER.TeamInfo { teamName = "Home", abbrevation = "HM",
			PlayerList = new [] { new CONTROLLER.PlayerInfo { PlayerName = "Ravi Iyer", ShortName = "Iyer", JerseyNumber = "10",
				BattingHand = "R", Style = "bat", PlayerType = "0", DefaultPlayer = "1" } } } };
		// With this store value, SetTeamList writes no plain teamlist key.
		CONTROLLER.STORE = "facebook";
		CONTROLLER.gameMode = "superover";
		SavePlayerPrefs.SetTeamList ();
		Assert.False (PlayerPrefs.HasKey ("teamlist"));

		CONTROLLER.STORE = "googleplay";
		SavePlayerPrefs.SetTeamList ();
		// For other stores, the same XML goes under gameMode + "teamlist" and under the plain key,
		// with the attribute names checked below. Other modes' keys stay unwritten.
		string xml = PlayerPrefs.GetString ("superoverteamlist");
		Assert.Equal (xml, PlayerPrefs.GetString ("teamlist"));
		Assert.Contains ("<team name=\"Home\" abbrevation=\"HM\">", xml);
		Assert.Contains ("name=\"Ravi Iyer\" sname=\"Iyer\" num=\"10\" batHand=\"R\" batStyle=\"bat\" lp=\"0\" dp=\"1\"", xml);
		Assert.False (PlayerPrefs.HasKey ("chasetargetteamlist"));
	}
}
