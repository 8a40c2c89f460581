/*
 * Keeps the first instance as a static reference; ShowEndlessMode shows the loading screen, then
 * loads the Ground scene asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessModeScript : MonoBehaviour {
	
	public static EndlessModeScript Instance;


	void Start () {
		if(Instance == null) {
			Instance = this;
		}
	}

	public void ShowEndlessMode(){
		ScriptHandler.Instance.ShowLoadingScreen();
		Application.LoadLevelAsync("Ground");		
	}
	

	
}
