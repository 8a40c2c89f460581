using UnityEngine;
using Xunit;

public class BootTests : Fresh
{
	[Fact]
	public void BootFillsTheTeamAndOversAndLoadsTheMenu ()
	{
		Host.Start (Folder);
		// The bar is taken while the boot scene still exists, and its value is read from this same
		// reference after the menu scene has loaded.
		UIProgressBar bar = Host.Find ("ProgressBar").GetComponent<UIProgressBar> ();
		// Boots the game with Host.Start from Folder and checks what the boot leaves behind, then
		// drives a login error popup through being shown, being hidden and an Escape press. Each
		// test derives from Fresh and advances the engine with EngineHost before asserting, so
		// every check reads state after those runs and never during them.
		EngineHost.Run (3);

		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (11, CONTROLLER.TeamList [0].PlayerList.Length);
		Assert.Equal ("Arjun Rao", CONTROLLER.TeamList [0].PlayerList [0].PlayerName);
		Assert.Equal ("1", CONTROLLER.TeamList [0].PlayerList [10].DefaultPlayer);
		Assert.Equal (new [] { 1, 2, 3, 5, 1000 }, CONTROLLER.Overs);
		Assert.True (bar.value > 0);
		Assert.NotNull (Host.Find ("ScriptHandler"));
	}

	[Fact]
	public void ErrorPopupShowsItsTextAndPutsBackThePage ()
	{
		// The pref is stored before Host.Start, so it is already in place on the first frame of
		// the boot.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool ("selectedGender", false);
		Host.Start (Folder);
		EngineHost.Run (3);
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);

		// LoginResponse is called directly with 0, and one Frame later the DisplayMsg popup must
		// exist and show the missing-account text.
		UnityPHPConnector.instance.LoginResponse (0);
		EngineHost.Frame ();
		GameObject popup = GameObject.Find ("DisplayMsg");
		Assert.Equal (0.4f, popup.transform.localPosition.z);
		Assert.Equal ("User account does not exist. Please signup", popup.transform.Find ("Label").GetComponent<UILabel> ().text);
		Assert.Equal (-10f, GameObject.Find ("DisplayMsg/YesButton").transform.localPosition.z);
		Assert.Equal (-10f, GameObject.Find ("DisplayMsg/NoButton").transform.localPosition.z);
		// While the popup shows, CurrentPage is empty, and HideMe must put back the page from
		// before the popup, mainmenupage.
		Assert.Equal ("", CONTROLLER.CurrentPage);

		popup.GetComponent<DisplayMsg> ().HideMe ();
		EngineHost.Frame ();
		Assert.Equal ("mainmenupage", CONTROLLER.CurrentPage);
		Assert.Null (GameObject.Find ("DisplayMsg"));
		// The popup is gone, and Escape on the restored page must now move CurrentPage to
		// exitgame.
		EngineHost.PressKey (KeyCode.Escape);
		EngineHost.Frame ();
		Assert.Equal ("exitgame", CONTROLLER.CurrentPage);
	}
}
