// Stand-in for the Weapon Trails asset's AnimationController (plain): takes the trails added to it, drawing nothing.
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	public void AddTrail (WeaponTrail trail)
	{
	}
}
