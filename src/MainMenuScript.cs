/*
 * Main menu that shows the landing screen on start and routes button clicks by a numeric prefix in
 * the button's name. Mode buttons set CONTROLLER.gameMode where needed, open that mode through its
 * singleton and hide the landing screen.
 */
using UnityEngine;
using System;

public class MainMenuScript : MonoBehaviour {

	public static MainMenuScript Instance;
	public GameObject LandingScreen;

	void Start () {
		if(Instance == null)
		{
			Instance = this;
		}

		ShowLandingScreen();
			
	}

	public void MenuButtonEvent(GameObject CurrentButton)
	{
		Debug.Log("Button Clicked :: " + CurrentButton.name);
		// A button named "2_Play" gives 2; a name with no numeric part before the first underscore
		// makes int.Parse throw.
		int ButtonType = int.Parse(CurrentButton.name.Split(new char[]{'_'})[0]);
		switch(ButtonType)
		{
		case 1:
			CONTROLLER.gameMode = "superover";
			MissionsModeScript.Instance.ShowMissionsMode();
			HideLandingScreen();
			break;
		case 2:
			CONTROLLER.gameMode = "endlessmode";
			EndlessModeScript.Instance.ShowEndlessMode();
			HideLandingScreen();
			break;
		case 3:
			GroupPlayModeScript.Instance.ShowMe("chooseroomtype");
			HideLandingScreen();
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		default:
			Debug.LogError("MainMenuScript.ButtonEvent.WrongButton");
			break;
		}
	}

	public void ShowLandingScreen()
	{
		LandingScreen.SetActive(true);
	}
	
	public void HideLandingScreen()
	{
		LandingScreen.SetActive(false);
	}
}
