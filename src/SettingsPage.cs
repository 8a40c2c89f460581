/*
 * A settings screen that marks itself as the current page on wake so the back handler routes to
 * it, and allows toggling once a short delay has passed.
 */
using UnityEngine;
using System.Collections;

public class SettingsPage : MonoBehaviour {
	public static SettingsPage instance;
	
	private bool canToggle;
	private Camera renderCamera;
	public bool bgm;



    protected void Awake()
    {
        instance = this;
        CONTROLLER.CurrentPage = "settingspage";
		// Requires an object named MainCamera carrying a Camera.
		renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
	}

	protected void Start(){
		addEventListener();
		
		
		Vector2 screenPos = new Vector2(Screen.width , Screen.height);
		Vector3 _position = new Vector3(0,0,0);
		_position = renderCamera.ScreenToWorldPoint(new Vector3( screenPos.x, screenPos.y, -0.02f ));
	}
	
	void Update(){
		
	}
	public void addEventListener(){
		StartCoroutine(SetSettingsPage());
		HideBtns(false);
	}

	private void HideBtns(bool boolean) {
	}

	
	

    public void HideMe() {
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
        CONTROLLER.CanShowAd = true;
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
	public IEnumerator SetSettingsPage(){
		// The wait yields at least one frame before canToggle becomes true.
		yield return new WaitForSeconds(0.001f);
		canToggle = true;
	}
	public void BackToSplashPage() {
		// Destroy takes effect at frame end, so the scene-specific calls below still run after
		// HideMe.
		HideMe();
		if(Application.loadedLevelName == "MainMenu")
		{
			SplashPage.instance.ShowMe();
		}
		else if(Application.loadedLevelName == "Ground")
		{
			GameModel.instance.AgainToGamePauseScreen();
			GamePauseScreen.instance.ShowPauseMenu();
            InGameBg.instance.HideMe();
		}
		
    }
	private void SettingsSelected() {
	}
}
