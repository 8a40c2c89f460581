// Stand-in for the Weapon Trails asset's WeaponTrail (plain): takes the trail times and clears, drawing nothing.
using UnityEngine;

public class WeaponTrail : MonoBehaviour
{
	public void SetTime (float trailTime, float timeTransitionSpeed, float desiredTrailTime)
	{
	}

	public void ClearTrail ()
	{
	}
}
