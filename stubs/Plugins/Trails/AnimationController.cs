// Stand-in for the Weapon Trails asset's AnimationController (plain): keeps the trails added to it.
using System.Collections.Generic;
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	readonly List<WeaponTrail> mTrails = new List<WeaponTrail>();

	public void AddTrail (WeaponTrail trail)
	{
		if (!mTrails.Contains(trail)) mTrails.Add(trail);
	}
}
