using UnityEngine;

/// <summary>
/// Intro animation loaded from Resources "Prefabs/UIAnimation".
/// </summary>
public class UIAnimation : MonoBehaviour
{
	public static UIAnimation instance;

	void Awake ()
	{
		instance = this;
	}
}
