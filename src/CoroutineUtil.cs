using UnityEngine;
using System.Collections;

public static class CoroutineUtil
{
	/// <summary>
	/// Waits the given seconds of real time, so it also runs out while Time.timeScale is 0.
	/// </summary>
	public static IEnumerator WaitForRealSeconds (float time)
	{
		float end = Time.realtimeSinceStartup + time;
		while (Time.realtimeSinceStartup < end) {
			yield return null;
		}
	}
}
