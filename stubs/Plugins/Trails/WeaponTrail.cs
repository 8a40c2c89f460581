// Stand-in for the Weapon Trails asset's WeaponTrail (plain): holds the trail times it is given; ClearTrail empties it.
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
	float mTrailTime, mTransitionSpeed, mDesiredTime;
	bool mCleared;

	public void SetTime (float trailTime, float timeTransitionSpeed, float desiredTrailTime)
	{
		mTrailTime = trailTime;
		mTransitionSpeed = timeTransitionSpeed;
		mDesiredTime = desiredTrailTime;
		mCleared = false;
	}

	public void ClearTrail ()
	{
		mCleared = true;
	}
}
