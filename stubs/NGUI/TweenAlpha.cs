// Stand-in for NGUI's TweenAlpha (plain, working): tweens the alpha of the widget (or else the panel) on its object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate (float f)
	{
		float v = from + (to - from) * f;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) { w.alpha = v; return; }
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.alpha = v;
	}
}
