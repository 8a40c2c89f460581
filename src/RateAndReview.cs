using UnityEngine;

/// <summary>
/// Rate-and-review popup of the MainMenu scene. It opens as it is created and destroys itself on
/// close.
/// </summary>
public class RateAndReview : MonoBehaviour
{
	void Awake ()
	{
		CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = "r&spage";
	}

	// The rate button: the game's store page.
	public void RateNow ()
	{
		Application.OpenURL ("https://store.example/apps/cricket");
	}

	public void HideUi ()
	{
		CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
		DestroyImmediate (gameObject);
	}
}
