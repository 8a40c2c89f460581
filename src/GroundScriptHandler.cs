using UnityEngine;

/// <summary>
/// Ground-scene counterpart of ScriptHandler (loading screen).
/// </summary>
public class GroundScriptHandler : MonoBehaviour
{
	public static GroundScriptHandler Instance;
	public GameObject loadingScreen;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// The match is up: the loading screen shown for the scene switch comes down and the back key
	/// is as it was before.
	/// </summary>
	void Start ()
	{
		HideLoadingScreen ();
	}

	/// <summary>
	/// As ScriptHandler's pair: one saved slot, so Show and Hide come in pairs.
	/// </summary>
	public void ShowLoadingScreen ()
	{
		CONTROLLER.tempCanPressBackBtn = CONTROLLER.canPressBackBtn;
		CONTROLLER.canPressBackBtn = false;
		NGUITools.SetActive (loadingScreen, true);
	}

	public void HideLoadingScreen ()
	{
		CONTROLLER.canPressBackBtn = CONTROLLER.tempCanPressBackBtn;
		NGUITools.SetActive (loadingScreen, false);
	}
}
