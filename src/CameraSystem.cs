using UnityEngine;

/// <summary>
/// Moves the main camera to follow the ball after a shot.
/// </summary>
public class CameraSystem : MonoBehaviour
{
	/// <summary>
	/// side is "r" or "l"; fielder is the fielder chasing the ball, or null.
	/// </summary>
	public void SlerpTheMainCam (string side, bool ballOnBoundaryLine, float ballAngle, GameObject fielder)
	{
	}

	public void StopLookAt (bool stop)
	{
	}
}
