using UnityEngine;

/// <summary>
/// Help popup of the MainMenu scene.
/// </summary>
public class Help : MonoBehaviour
{
	public void HideHelp ()
	{
	}
}
