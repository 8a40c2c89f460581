// Stand-in for NGUI's UIScrollView (plain, working): scrolling moves the clipOffset of the UIPanel on its own object.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	// clipOffset.y moves by delta times this step.
	public const float Step = 100f;

	UIPanel panel
	{
		get
		{
			UIPanel p = GetComponent<UIPanel>();
			if (p == null) p = gameObject.AddComponent<UIPanel>();
			return p;
		}
	}

	public void Scroll (float delta)
	{
		UIPanel p = panel;
		p.clipOffset = new Vector2(p.clipOffset.x, p.clipOffset.y + delta * Step);
	}

	public void ResetPosition ()
	{
		panel.clipOffset = Vector2.zero;
	}
}
