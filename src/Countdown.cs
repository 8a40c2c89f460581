using UnityEngine;
using System.Collections;

/// <summary>
/// The 3-2-1 countdown shown before play resumes.
/// </summary>
public class Countdown : MonoBehaviour
{
	public static Countdown Instance;
	public UILabel countLabel;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Shows 3, 2 and 1 for a second each of real time, since play is still paused (timeScale 0).
	/// </summary>
	public IEnumerator StartCountdown ()
	{
		SoundManager.Instance.PlayCountdown ();
		NGUITools.SetActive (countLabel.gameObject, true);
		for (int i = 3; i > 0; i--) {
			countLabel.text = string.Empty + i;
			yield return StartCoroutine (CoroutineUtil.WaitForRealSeconds (1f));
		}
		NGUITools.SetActive (countLabel.gameObject, false);
	}
}
