using UnityEngine;

/// <summary>
/// Ground-scene counterpart of ScriptHandler (loading screen).
/// </summary>
public class GroundScriptHandler : MonoBehaviour
{
	public static GroundScriptHandler Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void ShowLoadingScreen ()
	{
	}

	public void HideLoadingScreen ()
	{
	}
}
