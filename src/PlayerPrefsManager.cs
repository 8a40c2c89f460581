/*
 * Persists player state between sessions through ObscuredPrefs, copying fields of static classes
 * such as UserProfile, SettingsPrefs, MissionClass and AppUpdate to string keys and back. Each
 * Save method sets its keys without flushing; SaveUserProfile runs a fixed batch of them and then
 * calls ObscuredPrefs.Save, while LoadUserProfile runs the matching loads at Awake. Most Load
 * methods leave the current values untouched when their key is absent, but cloud sync, coins and
 * the mission block write defaults back instead. The mission block and app-update data sit outside
 * both batches and are loaded and saved by their own calls.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerPrefsManager : MonoBehaviour
{

		// Use this for initialization
		void Awake ()
		{
				// Encryption is set up before any prefs are read by LoadUserProfile below.
				Encryption.Initialize ();
				DontDestroyOnLoad (gameObject);
				LoadUserProfile ();
		}

		#region Unity External Functions
		// for cross promo we are not resetting this values currentliy because the player may get restricted from playing.
		public static void SaveMultiplayerCount ()
		{
				ObscuredPrefs.SetInt ("MultiplayerMatchCountInThisSession", UserProfile.MultiplayerMatchCountInThisSession);
		}

		public static void LoadMultiplayerCount ()
		{				
				// Without the key, UserProfile keeps whatever value it already holds.
				if (ObscuredPrefs.HasKey ("MultiplayerMatchCountInThisSession")) {
						UserProfile.MultiplayerMatchCountInThisSession = ObscuredPrefs.GetInt ("MultiplayerMatchCountInThisSession");
				}
		}

		public static void SaveInGameAdCount ()
		{
				ObscuredPrefs.SetInt ("ingameadcount", UserProfile.InGameInterstitialAdCount);
		}

		public static void LoadInGameAdCount ()
		{				
				if (ObscuredPrefs.HasKey ("ingameadcount")) {
						UserProfile.InGameInterstitialAdCount = ObscuredPrefs.GetInt ("ingameadcount");
				}
		}

		public static void SaveCloudSync ()
		{
				ObscuredPrefs.SetBool ("cloudsync", UserProfile.ShowCloudSync);
		}

		public static void LoadCloudSync ()
		{				
				if (ObscuredPrefs.HasKey ("cloudsync")) {
						UserProfile.ShowCloudSync = ObscuredPrefs.GetBool ("cloudsync");
				} else {
						// A first run has no key, so cloud sync defaults to on and is stored at
						// once; later runs then read it back from the key.
						UserProfile.ShowCloudSync = true;
						PlayerPrefsManager.SaveCloudSync ();


				}
		}

		public static void SaveProfile ()
		{
				ObscuredPrefs.SetInt ("playerid", UserProfile.PlayerId);
				ObscuredPrefs.SetString ("playername", UserProfile.PlayerName);
				ObscuredPrefs.SetString ("playeremailid", UserProfile.PlayerEmailId);
				ObscuredPrefs.SetBool ("onlinesyncstate", UserProfile.OnlineSyncingState);
		}

		public static void LoadProfile ()
		{
				// Only playerid is checked; the other three keys are read on the rule that
				// SaveProfile writes all four together.
				if (ObscuredPrefs.HasKey ("playerid")) {
						UserProfile.PlayerId = ObscuredPrefs.GetInt ("playerid");					
						UserProfile.PlayerName = ObscuredPrefs.GetString ("playername");
						UserProfile.PlayerEmailId = ObscuredPrefs.GetString ("playeremailid");
						UserProfile.OnlineSyncingState = ObscuredPrefs.GetBool ("onlinesyncstate");
			
				}
		}


		public static void SaveCoins ()
		{
				ObscuredPrefs.SetInt ("TC", UserProfile.Coins);
				ObscuredPrefs.SetInt ("EC", UserProfile.EarnedCoins);
				ObscuredPrefs.SetInt ("SC", UserProfile.SpentCoins);
		}

		public static void LoadCoins ()
		{
				// Only TC is checked, and EC and SC are read with it because SaveCoins writes all
				// three together. With no TC, all three counters start at 0 and are stored, which
				// also creates the key for the next load.
				if (ObscuredPrefs.HasKey ("TC")) {
						UserProfile.Coins = ObscuredPrefs.GetInt ("TC");
						UserProfile.EarnedCoins = ObscuredPrefs.GetInt ("EC");
						UserProfile.SpentCoins = ObscuredPrefs.GetInt ("SC"); 
				} else {
						UserProfile.Coins = 0;
						UserProfile.SpentCoins = 0;
						UserProfile.EarnedCoins = 0;
						PlayerPrefsManager.SaveCoins ();
				}
		}

		public static void SaveUserProfile ()
		{

				PlayerPrefsManager.SaveCloudSync ();
				PlayerPrefsManager.SaveCoins ();
				PlayerPrefsManager.SaveProfile ();
				PlayerPrefsManager.SaveEndlessModeScore ();
				PlayerPrefsManager.SaveSettings ();
				PlayerPrefsManager.SaveMultiplayerCount ();
				PlayerPrefsManager.SaveMissionsFromServer ();
				PlayerPrefsManager.SaveInGameAdCount ();
				PlayerPrefsManager.Save_iAP ();
				// The Save calls above only set values; this one call flushes the whole batch to
				// storage.
				ObscuredPrefs.Save ();
		}

		public static void LoadUserProfile ()
		{							
				// Same order as SaveUserProfile, followed by the login details, which
				// SavePlayerPrefs loads.
				PlayerPrefsManager.LoadCloudSync ();
				PlayerPrefsManager.LoadCoins ();
				PlayerPrefsManager.LoadProfile ();
				PlayerPrefsManager.LoadEndlessModeScore ();
				PlayerPrefsManager.LoadSettings ();
				PlayerPrefsManager.LoadMultiplayerCount ();
				PlayerPrefsManager.LoadMissionsFromServer ();
				PlayerPrefsManager.LoadInGameAdCount ();
				PlayerPrefsManager.Load_iAP ();
				SavePlayerPrefs.LoadUserLoginDetails ();
		}
		#endregion


		public static void SaveMissionsFromServer ()
		{
				ObscuredPrefs.SetInt ("CurrentServerMissionCount", MissionClass.CurrentServerMissionCount);
		}

		public static void LoadMissionsFromServer ()
		{				
				if (ObscuredPrefs.HasKey ("CurrentServerMissionCount")) {
						MissionClass.CurrentServerMissionCount = ObscuredPrefs.GetInt ("CurrentServerMissionCount");
				}
		}

		/// <summary>
		/// The array is sized from the current cLength before any saved data is read. Saved
		/// categories past it are dropped, and those the saved data lacks start empty.
		/// </summary>
		public static void LoadMissionBlock ()
		{	
				// Example with cLength 4: four fresh MCatData entries are made here, and the
				// mission arrays later get 15, 15, 15 and 5 slots.
				MissionClass.mCatDat = new MCatData[MissionClass.cLength];
				for (int i = 0; i < MissionClass.cLength; i++) {
						MissionClass.mCatDat [i] = new MCatData ();
				}

				if (ObscuredPrefs.HasKey ("MMB_C")) {
						string data = ObscuredPrefs.GetString ("MMB_C");
						string[] catData = data.Split ('|');	
						// One entry per '|'-separated "C<n>,runs,stars" segment; fields 1 and 2
						// hold runs and stars.
						string[] catFields;				
						// Example: "C1,40,3|C2,12,1" gives category 0 runs 40 and stars 3, and
						// category 1 runs 12 and stars 1. A segment with fewer than three fields,
						// or with non-numeric text, makes the index or int.Parse throw.
						for (int i = 0; i < MissionClass.cLength && i < catData.Length; i++) {
								catFields = catData [i].Split (',');							
								MissionClass.mCatDat [i].runsPerCat = int.Parse (catFields [1]);	
								MissionClass.mCatDat [i].starsPerCat = int.Parse (catFields [2]);								
						}	
						// Mission arrays are built only when MMB_IM exists; with MMB_C alone, each
						// mRawDat stays as the MCatData constructor left it.
						if (ObscuredPrefs.HasKey ("MMB_IM")) {
								data = ObscuredPrefs.GetString ("MMB_IM");
								catData = data.Split ('|');
			
								for (int i = 0; i < MissionClass.cLength; i++) {
										// A missing segment becomes an empty array, so every
										// mission in that category starts at 0; characters past
										// rawLength are ignored.
										char[] arr = i < catData.Length ? catData [i].ToCharArray () : new char[0];
										int rawLength = 15;
										if (i == MissionClass.cLength - 1) {
												rawLength = 5;//Last Catogories has only 5 missions
										}
										MissionClass.mCatDat [i].mRawDat = new MRawData[rawLength];
				
										for (int j = 0; j < rawLength; j++) {
												MissionClass.mCatDat [i].mRawDat [j] = new MRawData ();
												// Each character is one digit, so a mission's star
												// count must be between 0 and 9; it also becomes
												// lastAcqStars. A mission with no saved digit starts at 0.
												if (j < arr.Length)
														MissionClass.mCatDat [i].mRawDat [j].starsPerMission = MissionClass.mCatDat [i].mRawDat [j].lastAcqStars = int.Parse (string.Empty + arr [j]);
										}
								}
						}
				} else {//Reset				
						// The reset path zeroes every category, builds the same 15-or-5 mission
						// layout and saves it, so the next load takes the parsing path.
						for (int i = 0; i < MissionClass.cLength; i++) {
								MissionClass.mCatDat [i].runsPerCat = 0;
								MissionClass.mCatDat [i].starsPerCat = 0;
						}												
						for (int i = 0; i < MissionClass.cLength; i++) {							
								int rawLength = 15;
								if (i == MissionClass.cLength - 1) {
										rawLength = 5;//Last Catogories has only 5 missions
								}
								MissionClass.mCatDat [i].mRawDat = new MRawData[rawLength];
								for (int j = 0; j < rawLength; j++) {
										MissionClass.mCatDat [i].mRawDat [j] = new MRawData ();
										MissionClass.mCatDat [i].mRawDat [j].starsPerMission = 0;
								}	
						}
						// SaveMissionBlock only sets the two strings; they reach storage at the
						// next ObscuredPrefs.Save.
						SaveMissionBlock ();
				}
		}

		/// <summary>
		/// Writes the format LoadMissionBlock reads. Example with cLength 2, runs 40 with stars 3
		/// and runs 0 with stars 0: MMB_C becomes "C1,40,3|C2,0,0", and MMB_IM holds the first
		/// category's 15 star digits, a '|', then the second's 5 digits. Every category needs
		/// mRawDat set, and cLength must be at least 1, so that Substring trims the trailing '|'
		/// from a non-empty string.
		/// </summary>
		public static void SaveMissionBlock ()
		{			
				string data = string.Empty;
				for (int i = 0; i < MissionClass.cLength; i++) {
						data += "C" + (i + 1);
						data += "," + MissionClass.mCatDat [i].runsPerCat;
						data += "," + MissionClass.mCatDat [i].starsPerCat;
						data += "|";				
				}
				data = data.Substring (0, data.Length - 1);
				ObscuredPrefs.SetString ("MMB_C", data);						
				data = string.Empty;
				for (int i = 0; i < MissionClass.cLength; i++) {
						for (int j = 0, jLength = MissionClass.mCatDat [i].mRawDat.Length; j < jLength; j++) {
								// Digits are joined with no separator, which is why the loader
								// reads one character per mission.
								data += string.Empty + MissionClass.mCatDat [i].mRawDat [j].starsPerMission;
						}
						data += "|";
				}
				data = data.Substring (0, data.Length - 1);
				ObscuredPrefs.SetString ("MMB_IM", data);			
		}
	
		public static void SaveEndlessModeScore ()
		{		
				ObscuredPrefs.SetInt ("EndlessTopScore", UserProfile.EndlessModeTopScore);
				ObscuredPrefs.SetInt ("EndlessOnlineScore", UserProfile.EndlessModeOnlineScore);
		}

		public static void LoadEndlessModeScore ()
		{
				// Only the top-score key is checked; the online score is read along with it.
				if (ObscuredPrefs.HasKey ("EndlessTopScore")) {
						UserProfile.EndlessModeTopScore = ObscuredPrefs.GetInt ("EndlessTopScore");	
						UserProfile.EndlessModeOnlineScore = ObscuredPrefs.GetInt ("EndlessOnlineScore");
				}
		}

		// app details save 

		public static void SaveAppUpdate ()
		{				
				ObscuredPrefs.SetInt ("AU_LatestVersion", AppUpdate.LatestVersion);	
				ObscuredPrefs.SetBool ("AU_CanUserPlay", AppUpdate.CanUserPlay);	
				ObscuredPrefs.SetString ("AU_Title", AppUpdate.AppUpdateTitle);	
				ObscuredPrefs.SetString ("AU_Content", AppUpdate.AppUpdateContent);	
				ObscuredPrefs.SetString ("AU_UpdateUrl", AppUpdate.AppUpdateUri);	
		}

		public static void LoadAppUpdate ()
		{ 
				// Without AU_LatestVersion, which DeleteAppUpdate removes, the AppUpdate fields
				// keep their current values.
				if (ObscuredPrefs.HasKey ("AU_LatestVersion")) {
						AppUpdate.LatestVersion = ObscuredPrefs.GetInt ("AU_LatestVersion");
						AppUpdate.CanUserPlay = ObscuredPrefs.GetBool ("AU_CanUserPlay");
						AppUpdate.AppUpdateTitle = ObscuredPrefs.GetString ("AU_Title");
						AppUpdate.AppUpdateContent = ObscuredPrefs.GetString ("AU_Content");
						AppUpdate.AppUpdateUri = ObscuredPrefs.GetString ("AU_UpdateUrl");
				}
		}

		public static void DeleteAppUpdate ()
		{
				ObscuredPrefs.DeleteKey ("AU_LatestVersion");
				ObscuredPrefs.DeleteKey ("AU_CanUserPlay");
				ObscuredPrefs.DeleteKey ("AU_Title");
				ObscuredPrefs.DeleteKey ("AU_Content");
				ObscuredPrefs.DeleteKey ("AU_UpdateUrl");
		}

		//settings prefs
		public static void SaveSettings ()
		{				
				ObscuredPrefs.SetBool ("sfxState", SettingsPrefs.sfxState);	
				ObscuredPrefs.SetBool ("musicState", SettingsPrefs.musicState);		
				ObscuredPrefs.SetBool ("selectedGender", SettingsPrefs.selectedGender);		
		}				

		public static void LoadSettings ()
		{ 
				// sfxState and musicState share one guard and selectedGender has its own, so a
				// store holding only the first pair still loads and leaves selectedGender
				// unchanged.
				if (ObscuredPrefs.HasKey ("sfxState")) {
						SettingsPrefs.sfxState = ObscuredPrefs.GetBool ("sfxState");
						SettingsPrefs.musicState = ObscuredPrefs.GetBool ("musicState");					
				} 
				if (ObscuredPrefs.HasKey ("selectedGender")) {
						SettingsPrefs.selectedGender = ObscuredPrefs.GetBool ("selectedGender");
				}
		}
		#region iAP
		public static void Save_iAP ()
		{				
				ObscuredPrefs.SetBool ("iAP_removeAds", UserProfile.is_ads_removed);
		}

		public static void Load_iAP ()
		{				
				if (ObscuredPrefs.HasKey ("iAP_removeAds")) {
						UserProfile.is_ads_removed	= ObscuredPrefs.GetBool ("iAP_removeAds");
				}
		}
		#endregion

}
