using UnityEngine;
using System.Collections;

/// <summary>
/// The 3-2-1 countdown shown before play resumes.
/// </summary>
public class Countdown : MonoBehaviour
{
	public static Countdown Instance;

	void Awake ()
	{
		Instance = this;
	}

	public IEnumerator StartCountdown ()
	{
		yield break;
	}
}
