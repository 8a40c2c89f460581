using UnityEngine;

/// <summary>
/// The bowling-spot marker on the pitch (scene object "BowlingSpot"): GroundController places and shows it
/// for each ball.
/// </summary>
public class BowlingSpot : MonoBehaviour
{
	/// <summary>
	/// The spot is fixed for the ball: the marker is no longer shown once the bowler jumps.
	/// </summary>
	public void FreezeBowlingSpot ()
	{
		GetComponent<Renderer> ().enabled = false;
	}

	public void HideBowlingSpot ()
	{
		gameObject.SetActive (false);
	}
}
