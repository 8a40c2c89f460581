using UnityEngine;

/// <summary>
/// Menu screen of the chase-target mode, loaded from Resources "Prefabs/CTMenuScreen".
/// </summary>
public class CTMenuScreen : MonoBehaviour
{
	public static CTMenuScreen instance;

	void Awake ()
	{
		instance = this;
	}
}
