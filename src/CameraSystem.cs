using UnityEngine;

/// <summary>
/// Moves the main camera to follow the ball after a shot (on the main camera).
/// </summary>
public class CameraSystem : MonoBehaviour
{
	public void SlerpTheMainCam (string side, bool ballOnBoundaryLine, float ballAngle, GameObject fielder)
	{
	}

	public void StopLookAt (bool stop)
	{
	}
}
