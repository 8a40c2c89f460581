using UnityEngine;

/// <summary>
/// Help popup of the MainMenu scene. It opens as it is created and destroys itself on close.
/// </summary>
public class Help : MonoBehaviour
{
	void Awake ()
	{
		CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = "helppage";
	}

	public void HideHelp ()
	{
		CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
		DestroyImmediate (gameObject);
	}
}
