using UnityEngine;

/// <summary>
/// Level selection page of the chase-target mode.
/// </summary>
public class CTLevelSelectionPage : MonoBehaviour
{
	public static CTLevelSelectionPage instance;

	void Awake ()
	{
		instance = this;
	}

	public void HideThis ()
	{
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
	}
}
