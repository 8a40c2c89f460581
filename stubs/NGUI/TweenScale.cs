// Stand-in for NGUI's TweenScale (plain, working): tweens the local scale of its transform.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate (float f)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}
