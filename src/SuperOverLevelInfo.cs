using UnityEngine;

/// <summary>
/// Level info page of the super-over mode.
/// </summary>
public class SuperOverLevelInfo : MonoBehaviour
{
	public static SuperOverLevelInfo instance;

	void Awake ()
	{
		instance = this;
	}

	public void DestroyMe ()
	{
		Destroy (gameObject);
	}
}
