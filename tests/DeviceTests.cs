/*
 * Drives device-facing behaviour and checks it from the outside. It covers the notification plugin
 * calls recorded in AndroidJavaObject.Calls, the resolution and orientation events, the language
 * list, the emoticon buttons, and the ball camera and hit effect in the Ground scene. Each test
 * boots with Host.Start, then uses EngineHost to run frames, change focus or press keys before
 * asserting. Device both reads and clears the recorded plugin calls, so each assertion sees only
 * the calls made since the previous read.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class DeviceTests : Fresh
{
	// The notification plugin's calls since the last look, as "method arg|arg|...".
	static List<string> Device ()
	{
		// Only the first three arguments are kept, so a call reads like "intializeTheNotifications
		// 1000|432000000|text". A call with no arguments trims down to its bare method name.
		List<string> calls = AndroidJavaObject.Calls.Where (c => c.ClassName.EndsWith ("NativeNotification.instance"))
			.Select (c => (c.Method + " " + string.Join ("|", c.Args.Take (3))).Trim ()).ToList ();
		// Because reading clears the record, a bare Device () call, as used further down, throws
		// away calls the test does not check.
		AndroidJavaObject.Calls.Clear ();
		return calls;
	}

	[Fact]
	public void LosingFocusSchedulesTheRemindersAndFocusBackCancels ()
	{
		AndroidJavaObject.Calls.Clear ();
		ObscuredPrefs.SetInt ("CurrentServerMissionCount", 2);
		Host.Start (Folder);
		// Skip (2) ignores the first two calls made during boot; the rest must be exactly one
		// cancel and one length setting with argument 9.
		Assert.Equal (new [] { "cancelNotificationFromUnity", "setGeneralNotifiactionLength 9" }, Device ().Skip (2));
		PlayerPrefsManager.LoadMissionBlock ();
		MCatData[] missions = MissionClass.mCatDat;
		// All missions of category 0 and the first two of category 1 get 3 stars. Index 2 of
		// category 1 gets 1 star, so it is the first incomplete mission, "Mission 2-3", and 3 - 1
		// = 2 stars are left.
		foreach (MRawData m in missions [0].mRawDat.Concat (missions [1].mRawDat.Take (2)))
			m.starsPerMission = 3;
		missions [1].mRawDat [2].starsPerMission = 1;
		PlayerPrefsManager.SaveMissionBlock ();

		// Losing focus schedules three calls. Ids 1000 and 1001 use delays of 432000000 and
		// 864000000, which are 5 and 10 days at 86400000 ms per day. Id 1 is the mission reminder
		// at 259200000, which is 3 days.
		EngineHost.SetFocus (false);
		Assert.Equal (new [] {
			"intializeTheNotifications 1000|432000000|It's time to rank up in the Leaderboards.",
			"intializeTheNotifications 1001|864000000|Compete in multiplayer to earn more coins!",
			"intializeTheNotifications 1|259200000|You still have 2 stars left in Mission 2-3."
		}, Device ());
		// The -1 default shows that the 0 was written during the focus loss.
		Assert.Equal (0, PlayerPrefs.GetInt ("RepeatNoti", -1));
		// Regaining focus records only the cancel and no new schedule.
		EngineHost.SetFocus (true);
		Assert.Equal (new [] { "cancelNotificationFromUnity" }, Device ());

		// All complete: only the general reminders; no missions from the server: try missions mode.
		foreach (MRawData m in MissionClass.mCatDat [1].mRawDat)
			m.starsPerMission = 3;
		// With no incomplete mission left, the focus loss makes just the two general reminders, so
		// Skip (2) leaves nothing.
		PlayerPrefsManager.SaveMissionBlock ();
		EngineHost.SetFocus (false);
		Assert.Equal (new string[0], Device ().Skip (2));
		// The focus is lost again without being regained; with the server mission count at 0, the
		// last reminder's text switches to the missions-mode prompt.
		MissionClass.CurrentServerMissionCount = 0;
		EngineHost.SetFocus (false);
		Assert.EndsWith ("|Try missions mode to challenge yourself.", Device ().Last ());
	}

	[Fact]
	public void BonusRemindersComeAtTheGivenTimeThenDaily ()
	{
		Host.Start (Folder);
		AndroidJavaObject.Calls.Clear ();
		// 3600 seconds becomes 3600000 for id 1002, which shows the delay argument is in
		// milliseconds. Range (2, 6) then yields n = 2 to 7, giving ids 1003 to 1008 at n days
		// each; for example, n = 2 gives 1003|172800000.
		LocalNotificationScript.instance.SetBonusNotifications (3600);
		// Splitting on space and | and skipping the first piece drops the method name, leaving the
		// id and the delay.
		Assert.Equal (new [] { "1002|3600000" }.Concat (Enumerable.Range (2, 6).Select (n => (1000 + n + 1) + "|" + n * 86400000L)),
			Device ().Select (c => string.Join ("|", c.Split (' ', '|').Skip (1).Take (2))));

		// testing, set before Awake, shortens the delays.
		GameObject other = new GameObject ("Notifications");
		// The object is inactive when the script is added, so its Awake is held back while testing
		// is set. SetActive (true) then wakes the script, and it sees testing as true.
		other.SetActive (false);
		other.AddComponent<LocalNotificationScript> ().testing = true;
		other.SetActive (true);
		// This drops the calls the new script made while waking, so only SetBonusNotifications
		// (60) is counted below.
		Device ();
		LocalNotificationScript.instance.SetBonusNotifications (60);
		// With testing on, 60 seconds gives 60000. The following delays start at 180000 and rise
		// by 90000 up to 630000, and Args [1] is compared as a double.
		Assert.Equal (new [] { 60000.0, 180000, 270000, 360000, 450000, 540000, 630000 },
			AndroidJavaObject.Calls.Where (c => c.Method == "intializeTheNotifications").Select (c => (double)c.Args [1]));
	}

	[Fact]
	public void ScreenAndOrientationChangesRaiseTheirEvents ()
	{
		ObscuredPrefs.SetBool ("selectedGender", false);
		Host.Start (Folder);
		EngineHost.Run (3);
		// To a match and back: the menu scene's new copy polls again.
		ScriptHandler.Instance.StartEndlessMode ();
		EngineHost.Run (1);
		GamePauseScreen.instance.HomePressed ();
		GamePauseScreen.instance.OkButtonPressed ();
		EngineHost.Run (3);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		var sizes = new List<Vector2> ();
		var turns = new List<DeviceOrientation> ();
		ResolutionEventScript.OnResolutionChange += sizes.Add;
		ResolutionEventScript.OnOrientationChange += turns.Add;
		// The UI Root scale is set to the exact value that portraitScale must later report.
		GameObject.Find ("UI Root").transform.localScale = Vector3.one * 0.0013020835f;

		// FaceUp alone raises no event, since turns ends up holding only Portrait.
		Input.deviceOrientation = DeviceOrientation.FaceUp;
		EngineHost.Frame ();
		Input.deviceOrientation = DeviceOrientation.Portrait;
		// The portrait size is set in the same frame as the Portrait orientation, giving exactly
		// one resolution event of 720 by 1280.
		Screen.width = 720;
		Screen.height = 1280;
		EngineHost.Frame ();
		Input.deviceOrientation = DeviceOrientation.Unknown;
		EngineHost.Frame ();
		// The size is put back only after the last frame, and the handlers are removed before any
		// later frame, so 1280 by 720 is never reported.
		Screen.width = 1280;
		Screen.height = 720;
		ResolutionEventScript.OnResolutionChange -= sizes.Add;
		ResolutionEventScript.OnOrientationChange -= turns.Add;

		Assert.Equal (new [] { new Vector2 (720, 1280) }, sizes);
		Assert.Equal (new [] { DeviceOrientation.Portrait }, turns);
		Assert.Equal (0.0013020835f, ResolutionEventScript.portraitScale);
		Assert.Equal (0.5f, ResolutionEventScript.scaleRatio, 4);
	}

	[Fact]
	public void LanguageListOffersTheKnownLanguagesAndChoosingOneSetsIt ()
	{
		Host.Start (Folder);
		EngineHost.Run (3);
		UIPopupList list = Host.Find ("Language").GetComponent<UIPopupList> ();
		Assert.Equal (new [] { "English", "Hindi" }, list.items);
		Assert.Equal ("English", list.value);
		// Setting value must reach Localization.language at once, with no frame run in between.
		list.value = "Hindi";
		Assert.Equal ("Hindi", Localization.language);
	}

	[Fact]
	public void EmoticonsOpenAndCloseSwapTheButtons ()
	{
		Host.Start (Folder);
		EngineHost.Run (3);
		GameObject smiley = Host.Find ("smileyBtn"), close = Host.Find ("closeBtn");
		Host.Call ("Emoticons.OpenEmoticons");
		// Each swap is checked only after Run (1.1f), so it may happen over that time rather than
		// at the moment of the call.
		EngineHost.Run (1.1f);
		Assert.False (smiley.activeSelf);
		Assert.True (close.activeSelf);
		Host.Call ("Emoticons.CloseEmoticons");
		EngineHost.Run (1.1f);
		Assert.True (smiley.activeSelf);
		Assert.False (close.activeSelf);
	}

	[Fact]
	public void BallIsWatchedOnlyOnceBowledFollowedAndItsHitEffectGoesAfterFiveSeconds ()
	{
		Host.Start (Folder);
		EngineHost.Run (3);
		CONTROLLER.gameMode = "endlessmode";
		// The game mode is set, then Ground is loaded directly, without going through the menu
		// flow.
		EngineHost.LoadScene ("Ground");
		Transform camera = GameObject.Find ("BallCamera").transform, ball = GameObject.Find ("Ball").transform;
		// Until action passes 2, the camera must keep the identity rotation, and BowlingSpot is
		// put back at (0.5, 0, 3) on every frame.
		while (GroundController.instance.action <= 2) {
			Assert.Equal (Quaternion.identity, camera.rotation);
			GameObject.Find ("BowlingSpot").transform.position = new Vector3 (0.5f, 0f, 3f);
			EngineHost.Frame ();
		}
		// A fixed seed makes the delivery repeat from run to run, so the hit effect appears within
		// the 60 frames the loop allows.
		Random.InitState (100);
		EngineHost.PressKey (KeyCode.LeftShift);
		EngineHost.Frame ();
		EngineHost.PressKey (KeyCode.UpArrow);
		GameObject effect = null;
		for (int i = 0; effect == null && i < 60; i++) {
			EngineHost.Frame ();
			effect = GameObject.Find ("BallHitEffect(Clone)");
		}
		// A dot above 0.99 means the camera rotation is within a small angle of looking straight
		// at the ball.
		Assert.True (Quaternion.Dot (camera.rotation, Quaternion.LookRotation (ball.position - camera.position)) > 0.99f);
		Assert.Equal (ball.position, GameObject.Find ("BallShadow").transform.position);
		// The effect must still exist after 4.9 more seconds and be gone 0.2 seconds later. The
		// checks use == as Unity objects do, so a destroyed effect compares equal to null.
		EngineHost.Run (4.9f);
		Assert.True (effect != null);
		EngineHost.Run (0.2f);
		Assert.True (effect == null);
	}
}
