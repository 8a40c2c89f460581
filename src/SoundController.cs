using UnityEngine;

/// <summary>
/// Holds the game's sound clips for SoundManager and plays the menu music.
/// </summary>
public class SoundController : MonoBehaviour
{
	public static SoundController Instance;

	public AudioClip _uiBaseBGM;
	public AudioClip _winningBGM;
	public AudioClip _lostBGM;
	public AudioClip _crowdSound;
	public AudioClip _321Countdown;
	public AudioClip _360BowledSFX;
	public AudioClip _360ShotHit;
	public AudioClip _360ShotSFX;
	// [0] out, [1] score
	public AudioClip[] _scoreSounds;
	// By shot index; _femaleShotBase holds [0] and [1].
	public AudioClip[] _shotBase;
	public AudioClip[] _shotSub;
	public AudioClip[] _femaleShotBase;

	void Awake ()
	{
		Instance = this;
	}

	public void PlayBgMusic ()
	{
		SoundManager.Instance.PlayUiBaseBGM (false);
	}

	public void StopBgMusic ()
	{
		SoundManager.Instance.StopUiBGM ();
	}

	public void MuteMusic (bool mute)
	{
		SoundManager.Instance.MuteMusic (mute);
	}

	public void MuteSFX (bool mute)
	{
		SoundManager.Instance.MuteSFX (mute);
	}
}
