using UnityEngine;

/// <summary>
/// The bowling-spot marker on the pitch (scene object "BowlingSpot").
/// </summary>
public class BowlingSpot : MonoBehaviour
{
	public void FreezeBowlingSpot ()
	{
	}

	public void HideBowlingSpot ()
	{
	}
}
