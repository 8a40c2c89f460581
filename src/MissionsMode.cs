using UnityEngine;

/// <summary>
/// Missions page of the MainMenu scene.
/// </summary>
public class MissionsMode : MonoBehaviour
{
	public void ShowMe (bool show)
	{
	}
}
