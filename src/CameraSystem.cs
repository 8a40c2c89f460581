using UnityEngine;

/// <summary>
/// Moves the main camera to follow the ball after a shot (on the main camera).
/// </summary>
public class CameraSystem : MonoBehaviour
{
	bool lookAtStopped;

	/// <summary>
	/// side is "r" or "l"; fielder is the fielder chasing the ball, or null. Turns the camera a step towards the
	/// fielder, or else along the ball's angle, unless StopLookAt holds it.
	/// </summary>
	public void SlerpTheMainCam (string side, bool ballOnBoundaryLine, float ballAngle, GameObject fielder)
	{
		if (lookAtStopped)
			return;
		Vector3 target = fielder != null ? fielder.transform.position : transform.position + new Vector3 (Mathf.Cos (ballAngle * Mathf.Deg2Rad), 0f, Mathf.Sin (ballAngle * Mathf.Deg2Rad));
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target - transform.position), Time.deltaTime * 2f);
	}

	public void StopLookAt (bool stop)
	{
		lookAtStopped = stop;
	}
}
