using UnityEngine;

/// <summary>
/// Rate-and-review popup of the MainMenu scene.
/// </summary>
public class RateAndReview : MonoBehaviour
{
	public void HideUi ()
	{
	}
}
