// Stand-in for NGUI's TweenPosition (plain, working): tweens the local position of its transform.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float f)
	{
		transform.localPosition = Vector3.Lerp(from, to, f);
	}
}
