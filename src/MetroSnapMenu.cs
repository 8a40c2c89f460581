using UnityEngine;

public class MetroSnapMenu : MonoBehaviour
{
	public static bool snape = true;
	/// <summary>
	/// Only true has an effect. Passing false leaves full-screen as it is.
	/// </summary>
	public static void Show(bool boolean)
	{
		if (boolean == true)
		{
			Screen.fullScreen = true;
		}
	}

	/// <summary>
	/// Because snape is static, the blocker spawns at most once per run, the first time height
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
		if(CONTROLLER.snapTrigger == 1 && snape)
		{
			Unsnap(true);
			if(Scoreboard.instance != null)
			{
				Scoreboard.instance.ScreenPos();
			}
			snape = false;
		}
	}

	public void Unsnap(bool boolean)
	{
		if(boolean)
		{
			
			GameObject snapblocker = Resources.Load("Prefabs/Snap Blocker") as GameObject;
			
			var placehold = Instantiate(snapblocker);
			placehold.transform.localPosition = new Vector3(0f,0f,0.4f);
		}
	}
}
