// Stand-in for NGUI's TweenRotation (plain, working): tweens the local Euler angles of its transform.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float f)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, f);
	}
}
