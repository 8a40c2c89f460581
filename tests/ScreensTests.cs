/*
 * Drives the menu scenes end to end through Host and EngineHost, covering settings, online
 * syncing, about, the store, rewarded videos and the in-match menus. Start opens the main menu
 * with the gender pref cleared and runs three seconds of engine time. Click sends a button event
 * to a named handler, then advances half a second before the next assertion. Shown and Text read
 * state from objects found by name. The billing and ad test doubles are static, so Dispose
 * restores their defaults before calling Dispose.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ScreensTests : Fresh, IDisposable
{
	void Start ()
	{
		// This is written to the obscured store before the host starts, so the menu loads from a
		// known gender.
		ObscuredPrefs.SetBool ("selectedGender", false);
		Host.Start (Folder);
		EngineHost.Run (3);
	}

	static void Click (string name, string target = "ScriptHandler.ButtonClicked")
	{
		Host.Click (name, target);
		EngineHost.Run (0.5f);
	}

	/// <summary>
	/// The null-conditional makes a missing object read as not shown instead of throwing.
	/// </summary>
	static bool Shown (string name) => Host.Find (name)?.activeInHierarchy == true;

	static string Text (string name) => Host.Find (name).GetComponent<UILabel> ().text;

	[Fact]
	public void EachSettingIsSavedAndTheSoundMuted ()
	{
		Start ();
		Click ("Settings");
		Assert.Equal ("settingspage", CONTROLLER.CurrentPage);
		// sfx starts off, and the next two clicks turn sfx and music on. Choosing Girl hides
		// marker 0 and shows marker 1.
		Assert.False (Host.Find ("sfxToggle").GetComponent<UIToggle> ().value);
		Click ("sfxToggle", "Settings.SFX_OnChange");
		Click ("musicToggle", "Settings.Music_OnChange");
		Click ("Girl", "Settings.Gender_Toggle");
		Assert.Equal (new[] { false, true }, new[] { Shown ("nonSel 0"), Shown ("nonSel 1") });
		// With the in-memory flag cleared, Other shows the same markers Girl did and stores false.
		// The Girl click after it stores true again.
		SettingsPrefs.selectedGender = false;
		Click ("Other", "Settings.Gender_Toggle");
		Assert.Equal (new[] { false, true }, new[] { Shown ("nonSel 0"), Shown ("nonSel 1") });
		Assert.False (ObscuredPrefs.GetBool ("selectedGender"));
		Click ("Girl", "Settings.Gender_Toggle");

		// Clearing memory before LoadSettings shows that all three toggles were persisted.
		SettingsPrefs.sfxState = SettingsPrefs.musicState = SettingsPrefs.selectedGender = false;
		PlayerPrefsManager.LoadSettings ();
		Assert.True (SettingsPrefs.sfxState && SettingsPrefs.musicState && SettingsPrefs.selectedGender);
		// Every AudioSource on DoNotDestroyOnLoad is at volume 0 after those clicks. A later sfx
		// click on the reopened page brings the first one back to 1.
		Assert.All (Host.Find ("DoNotDestroyOnLoad").GetComponents<AudioSource> (), s => Assert.Equal (0f, s.volume));

		Host.Call ("Settings.HideSettings");
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Click ("Settings");
		Assert.True (Host.Find ("sfxToggle").GetComponent<UIToggle> ().value);
		Click ("sfxToggle", "Settings.SFX_OnChange");
		Assert.Equal (1f, Host.Find ("DoNotDestroyOnLoad").GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void OnlineSyncButtonsFollowTheSignedInPlayer ()
	{
		Start ();
		Click ("Settings");
		// Before sign-in only the enable button shows. After sign-up the two swap, and disabling
		// clears the name and id and swaps them back once the popup's time has run.
		Assert.Equal (new[] { true, false }, new[] { Shown ("onlineSyncingEnable"), Shown ("onlineSyncingDisable") });
		Host.Call ("Settings.EnableOnlineSyncing");
		EngineHost.Run (0.5f);
		Assert.NotNull (GameObject.Find ("UI Root/OnlineSyncing"));

		// The inputs are typed before SignUp. After 1.5 seconds the name is stored, the
		// OnlineSyncing popup is gone and settings is the current page.
		Host.Run ("type nameInput Ann");
		Host.Run ("type emailInput ann@x.com");
		Click ("SignUp", "OnlineSyncing.ButtonEvent");
		EngineHost.Run (1.5f);
		Assert.Equal ("Ann", UserProfile.PlayerName);
		Assert.Null (GameObject.Find ("UI Root/OnlineSyncing"));
		Assert.Equal ("settingspage", CONTROLLER.CurrentPage);
		Assert.Equal (new[] { false, true }, new[] { Shown ("onlineSyncingEnable"), Shown ("onlineSyncingDisable") });

		Host.Call ("Settings.DisableOnlineSyncing");
		Assert.Equal ("", UserProfile.PlayerName);
		Assert.Equal (0, UserProfile.PlayerId);
		Assert.True (Shown ("disableOnlineSyncPopup"));
		EngineHost.Run (1.5f);
		Assert.Equal (new[] { true, false }, new[] { Shown ("onlineSyncingEnable"), Shown ("onlineSyncingDisable") });
	}

	[Fact]
	public void AboutCreditsLoopAndFeedbackOpensTheMailComposer ()
	{
		Start ();
		Click ("About");
		Assert.Equal ("VERSION " + AppInfo.Version, Text ("versionNumber"));
		UIPanel credits = Host.Find ("creditsScrollView").GetComponent<UIPanel> ();
		// Eleven seconds scroll the credits to between -1100 and -1200. One more second puts the
		// offset back within 100 of the start, so the list wraps around.
		EngineHost.Run (11f);
		Assert.InRange (credits.clipOffset.y, -1200f, -1100f);
		EngineHost.Run (1f);
		Assert.InRange (credits.clipOffset.y, -100f, 0f);

		Click ("PrivacyPolicy", "About.ButtonEvent");
		Assert.Equal ("http://www.gamestudio.example/privacy_policy.html", EngineHost.LastOpenedUrl);
		Click ("Feedback", "About.ButtonEvent");
		// Only the end of the subject is fixed: the version and the platform, joined by the
		// literal separators shown.
		Assert.EndsWith ("-VERSION:" + AppInfo.Version + "-Feedback-" + AppInfo.Platform, EtceteraAndroid.LastSubject);
		Host.Call ("About.HideAbout");
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
	}

	[Fact]
	public void StoreListsTheProductsAndAnUnpaidPurchaseCreditsNothing ()
	{
		Start ();
		Click ("Store");
		Assert.Equal ("storepage", CONTROLLER.CurrentPage);
		// Costs and titles are read in product order 0 to 2. The titles are coin amounts with a
		// thousands separator.
		Assert.Equal (new[] { "$0.99", "$2.99", "$1.99", "1,000", "5,000", "2,000" },
			Array.ConvertAll (new[] { "Product_Costs 0", "Product_Costs 1", "Product_Costs 2", "Product_Title 0", "Product_Title 1", "Product_Title 2" }, Text));
		Assert.Equal (new[] { true, false }, new[] { Shown ("removeAdsBuyButton"), Shown ("removeAdsPurchasedObject") });

		// Without TestPays the purchase never pays: no coins are added, and neither the loading
		// screen nor the error popup is left showing.
		Click ("Product 1", "Store.ButtonEvent");
		Assert.False (Shown ("loadingScreen"));
		Assert.Equal (0, UserProfile.Coins);
		Assert.False (Shown ("storeErrorPopup"));
		Host.Call ("Store.HideStore");
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
	}

	[Fact]
	public void PaidPacksCreditTheirCoinsAndRemoveAdsStaysBought ()
	{
		Start ();
		// A user is created before buying. Purchases then add to TC and the label, while
		// EarnedCoins stays 0.
		Host.Call ("PHPManager.CreateUser", "Ann", "ann@x.com");
		EngineHost.Run (1);
		GoogleIAB.TestPays = true;
		Click ("Store");
		Click ("Product 1", "Store.ButtonEvent");
		Assert.Equal ("1,000", Text ("coinsLabel"));
		Assert.Equal (1000, ObscuredPrefs.GetInt ("TC"));
		Assert.Equal (0, UserProfile.EarnedCoins);
		Click ("Product 1", "Store.ButtonEvent");
		Assert.Equal ("2,000", Text ("coinsLabel"));

		// Product 3 removes ads and also adds coins: TC goes from 2,000 to 4,000.
		Click ("Product 3", "Store.ButtonEvent");
		Assert.Equal (new[] { false, true }, new[] { Shown ("removeAdsBuyButton"), Shown ("removeAdsPurchasedObject") });
		Assert.True (ObscuredPrefs.GetBool ("iAP_removeAds"));
		Assert.Equal (4000, ObscuredPrefs.GetInt ("TC"));

		Host.Call ("Store.HideStore");
		// The flag is cleared in both memory and storage. Reopening the store sets the stored flag
		// back to true and shows the purchased object again.
		ObscuredPrefs.SetBool ("iAP_removeAds", UserProfile.is_ads_removed = false);
		Click ("Store");
		Assert.True (ObscuredPrefs.GetBool ("iAP_removeAds"));
		Assert.Equal (new[] { false, true }, new[] { Shown ("removeAdsBuyButton"), Shown ("removeAdsPurchasedObject") });
	}

	[Fact]
	public void BillingNotSupportedShowsThePopupWhichClosesTheStore ()
	{
		// Billing is switched off before Start and restored in Dispose. Opening the store then
		// shows only the error popup, and closing it destroys the store.
		GoogleIAB.BillingSupported = false;
		Start ();
		Click ("Store");
		Assert.True (Shown ("storeErrorPopup"));
		Assert.Equal ("IN-APP NOT SUPPORTED", Text ("_popupTitle"));
		Assert.False (Shown ("loadingScreen"));
		Host.Call ("Store.HideErrorPopup");
		Assert.Null (GameObject.Find ("UI Root/Store"));
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
	}

	[Fact]
	public void AFinishedRewardedVideoCreditsTheRewardOthersNothing ()
	{
		Start ();
		Advertisement.TestResult = ShowResult.Finished;
		// The first call comes while TestReady is still false, so even a Finished result credits
		// nothing. Skipped and Failed, once ready, credit nothing either.
		WatchVideoScript.Instance.ShowRewardedAd ();
		Advertisement.TestReady = true;
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			Advertisement.TestResult = result;
			WatchVideoScript.Instance.ShowRewardedAd ();
		}
		Assert.Equal (0, UserProfile.Coins);
		Assert.False (Shown ("EarnFreeCoinsPopup"));

		Advertisement.TestResult = ShowResult.Finished;
		WatchVideoScript.Instance.ShowRewardedAd ();
		Assert.Equal ("YOU HAVE EARNED 250 COINS.", Text ("EarnFreeCoinsValue"));
		Assert.Equal ("250", Text ("coinsLabel"));
		// A finished video adds 250 to both TC and EC, whereas a purchase leaves earned coins at
		// 0.
		Assert.Equal (new[] { 250, 250 }, new[] { ObscuredPrefs.GetInt ("TC"), ObscuredPrefs.GetInt ("EC") });
	}

	[Fact]
	public void InTheMatchTheStoreGivesBackTheCameraAndAVideoResumes ()
	{
		Start ();
		ScriptHandler.Instance.StartEndlessMode ();
		EngineHost.Run (2);
		UnityEngine.Object.Instantiate (Resources.Load ("Menu/Settings"));
		// In a match the settings page shows only the blocked notice in place of both sync
		// buttons.
		Assert.Equal (new[] { true, false, false }, new[] { Shown ("onlineSyncingBlocked"), Shown ("onlineSyncingEnable"), Shown ("onlineSyncingDisable") });
		Host.Call ("Settings.HideSettings");

		GameOverScreen.instance.PressedDisabledCoins ();
		EngineHost.Run (0.5f);
		Assert.Equal ("$0.99", Text ("Product_Costs 0"));
		Host.Call ("Store.HideStore");
		// Closing a store opened from the game-over screen reactivates uiCharacterCam and leaves
		// the page at ingame.
		Assert.True (Shown ("uiCharacterCam"));
		Assert.Equal ("ingame", CONTROLLER.CurrentPage);

		Advertisement.TestReady = true;
		Advertisement.TestResult = ShowResult.Finished;
		GameOverScreen.instance.PressedVideo ();
		// In a match a finished video grants one extra wicket instead of coins.
		Assert.Equal (1, UserProfile.ExtraWicketCount);
		Assert.Equal (0, UserProfile.Coins);
	}

	void IDisposable.Dispose ()
	{
		// These statics outlive a test. They are set back to billing supported, no paying, no ad
		// ready, a Skipped result and no owned items.
		GoogleIAB.BillingSupported = true;
		GoogleIAB.TestPays = Advertisement.TestReady = false;
		GoogleIAB.Owned.Clear ();
		Advertisement.TestResult = ShowResult.Skipped;
		Dispose ();
	}
}
