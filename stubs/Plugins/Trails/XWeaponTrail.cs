// Stand-in for the X-WeaponTrail asset's Xft.XWeaponTrail (plain): a type only, nothing is called on it.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
	}
}
