using UnityEngine;

public class MetroSnapMenu : MonoBehaviour
{
	public static bool canShowSnapBlocker = true;
	/// <summary>
	/// Only true has an effect. Passing false leaves full-screen as it is.
	/// </summary>
	public static void Show(bool fullScreen)
	{
		if (fullScreen)
		{
			Screen.fullScreen = true;
		}
	}

	/// <summary>
	/// Because canShowSnapBlocker is static, the blocker spawns at most once per run, the first time height
	/// exceeds width.
	/// </summary>
	public void Update()
	{
		if(Screen.height > Screen.width )
		{
			CONTROLLER.snapTrigger = 1;

		}
		else
		{
			CONTROLLER.snapTrigger = 0;
		}
		if(CONTROLLER.snapTrigger == 1 && canShowSnapBlocker)
		{
			Unsnap(true);
			if(Scoreboard.instance != null)
			{
				Scoreboard.instance.ScreenPos();
			}
			canShowSnapBlocker = false;
		}
	}

	public void Unsnap(bool showBlocker)
	{
		if(showBlocker)
		{
			
			GameObject snapblocker = Resources.Load("Prefabs/Snap Blocker") as GameObject;
			
			var blocker = Instantiate(snapblocker);
			blocker.transform.localPosition = new Vector3(0f,0f,0.4f);
		}
	}
}
