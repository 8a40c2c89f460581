using UnityEngine;

/// <summary>
/// Shows how far a six went.
/// </summary>
public class SixDistanceScript : MonoBehaviour
{
	public static SixDistanceScript Instance;
	public GameObject sixDistanceUi;

	void Awake ()
	{
		Instance = this;
	}

	public void HideSixDistance ()
	{
		sixDistanceUi.SetActive (false);
	}
}
