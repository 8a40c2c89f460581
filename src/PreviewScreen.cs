using UnityEngine;

/// <summary>
/// In-game preview panel, faded out while a score animation plays.
/// </summary>
public class PreviewScreen : MonoBehaviour
{
	public static PreviewScreen instance;

	void Awake ()
	{
		instance = this;
	}

	public void FadeThisObject (bool fade)
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget> ())
			widget.alpha = fade ? 0f : 1f;
	}
}
