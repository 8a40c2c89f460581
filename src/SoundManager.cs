/*
 * Plays every game sound through seven AudioSources that Awake creates on one object, taking clips
 * from SoundController.Instance on each call. The static Instance points at the first object to
 * wake. Sources fall into two groups that are muted together: music (base and sub BGM, crowd,
 * score) and effects (countdown, two shot channels). Both groups take their state from
 * SettingsPrefs at start and can change later through MuteMusic and MuteSFX. PlayShotSFX records
 * the shot index that PlaySubSFX reuses for its layered sound, so it must run first.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
	private static SoundManager _Instance = null;
	public static SoundManager Instance 
	{
		get
		{
			return _Instance;
		}
	}

	private AudioSource CountdownSource;
	private AudioSource UIBaseBGM;
	private AudioSource UISubBGM;
	private AudioSource CrowdSource;
	private AudioSource ShotSFXMain;
	private AudioSource ShotSFXSub;
	private AudioSource ScoreSound;
	int shotIndex = -1;
	
	void Awake()
	{
		// Only the first instance is published; a later one still builds its own sources but
		// cannot be reached through Instance.
		if (_Instance == null) {
			
			_Instance = this;
		}
		CountdownSource = gameObject.AddComponent<AudioSource>();
		CountdownSource.playOnAwake = false;
		
		UIBaseBGM = gameObject.AddComponent<AudioSource>();
		UIBaseBGM.playOnAwake = false;

		UISubBGM = gameObject.AddComponent<AudioSource>();
		UISubBGM.playOnAwake = false;

		CrowdSource = gameObject.AddComponent<AudioSource>();
		CrowdSource.playOnAwake = false;
		
		ShotSFXMain = gameObject.AddComponent<AudioSource>();
		ShotSFXMain.playOnAwake = false;

		ShotSFXSub = gameObject.AddComponent<AudioSource>();
		ShotSFXSub.playOnAwake = false;
		
		ScoreSound = gameObject.AddComponent<AudioSource>();
		ScoreSound.playOnAwake = false;
		
		// Mute state is applied only after every source exists, because MuteMusic and MuteSFX set
		// volume on those sources directly.
		MuteMusic (SettingsPrefs.musicState);
		MuteSFX (SettingsPrefs.sfxState);
	}

	/// <summary>
	/// True sets the four music-group volumes to 0 and false puts them back to full (1); crowd and
	/// score sounds count as music here.
	/// </summary>
	public void MuteMusic(bool value)
	{
		if (value) {
			UIBaseBGM.volume = 0f;
			UISubBGM.volume = 0f;
			CrowdSource.volume = 0f;
			ScoreSound.volume = 0f;
		} else {
			UIBaseBGM.volume = 1f;
			UISubBGM.volume = 1f;
			CrowdSource.volume = 1f;
			ScoreSound.volume = 1f;
		}
	}
	public void MuteSFX(bool value)
	{
		if (value) {
			CountdownSource.volume = 0f;
			ShotSFXMain.volume = 0f;
			ShotSFXSub.volume = 0f;
		} else {
			CountdownSource.volume = 1f;
			ShotSFXMain.volume = 1f;
			ShotSFXSub.volume = 1f;
		}
	}

	/// <summary>
	/// Checks once per frame: while the base BGM is still playing it starts itself again for the
	/// next frame, and once the BGM stops it hands over to SoundController's background music.
	/// </summary>
	IEnumerator CheckForUiSoundComplete()
	{
		yield return null;
		if(!UIBaseBGM.isPlaying){
			SoundController.Instance.PlayBgMusic();
		}else{
			StartCoroutine(CheckForUiSoundComplete());
		}
	}
	public void PlayScoreSound(int value){
		ScoreSound.clip = SoundController.Instance._scoreSounds[value];
		ScoreSound.Play();
	}
	public void PlayCountdown()
	{
		SoundController.Instance.StopBgMusic();
		CountdownSource.clip = SoundController.Instance._321Countdown;
		CountdownSource.Play();

		PlayCrowdSound ();
	}
	public void PlayUiBaseBGM(bool value){
		StopCrowdSound ();
		UIBaseBGM.clip = SoundController.Instance._uiBaseBGM;
		UIBaseBGM.Play();
		value = false;
		if (value) {

			StartCoroutine (CheckForUiSoundComplete ());
		}
	}
	public void PlayUiSubBGM(int _ClipIndex){
		if (_ClipIndex == 0) {

			UISubBGM.clip = SoundController.Instance._winningBGM;
		} else if (_ClipIndex == 1) {

			UISubBGM.clip = SoundController.Instance._lostBGM;
		}
		UISubBGM.Play();
	}
	public void StopUiBGM(){

		UIBaseBGM.Stop ();
		UISubBGM.Stop ();
	}

	/// <summary>
	/// The first call puts the crowd clip on the source and makes it loop; later calls reuse
	/// whatever clip the source already holds.
	/// </summary>
	public void PlayCrowdSound(){
		if (CrowdSource.clip == null && !CrowdSource.isPlaying)
		{
			CrowdSource.clip = SoundController.Instance._crowdSound;
			CrowdSource.loop = true;
			CrowdSource.Play();
		}
		else
			CrowdSource.Play ();
	}
	public void StopCrowdSound(){
		if (CrowdSource.isPlaying) {
			CrowdSource.Stop();
		}
	}
	public void PlaySubSFX()
	{
		// -1 means PlayShotSFX has not run yet, so nothing plays; otherwise the same index selects
		// the clip from _shotSub.
		if(shotIndex!=-1)
		{
			ShotSFXSub.clip = SoundController.Instance._shotSub[shotIndex];
			if(ShotSFXSub.clip!=null)
			{
				ShotSFXSub.Play();
			}
		}
	}

	public void PlayShotSFX(int _ShotIndex)
	{
		shotIndex = _ShotIndex;
		// With selectedGender set, indices 12 and 26 use female clip 0 and indices 6 and 17 use
		// female clip 1. Every other index, and every index when the flag is off, reads _shotBase
		// at that position.
		if (SettingsPrefs.selectedGender) {

			if (_ShotIndex == 12 || _ShotIndex == 26) {

				ShotSFXMain.clip = SoundController.Instance._femaleShotBase [0];

			} else if (_ShotIndex == 6 || _ShotIndex == 17) {

				ShotSFXMain.clip = SoundController.Instance._femaleShotBase [1];

			} else {

				ShotSFXMain.clip = SoundController.Instance._shotBase [_ShotIndex];
			}
		} else {

			ShotSFXMain.clip = SoundController.Instance._shotBase [_ShotIndex];
		}

		// Indices 0, 1 and 2 only load the clip and never play it; 17 plays after half a second,
		// and all other indices are queued with no delay.
		switch(_ShotIndex){

		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 17:
			Invoke("PlayWithDelay",0.5f);
			break;
		case 22:
			Invoke("PlayWithDelay",0f);
			break;
		default:
			Invoke("PlayWithDelay",0f);
			break;
		}
	}
	
	void PlayWithDelay()
	{
		if (ShotSFXMain.clip != null) {

			ShotSFXMain.Play ();
		}
	}

	public void Play360ShotSFX()
	{
		ShotSFXMain.clip = SoundController.Instance._360ShotSFX;
		ShotSFXMain.Play ();
	}


	public void Play360ShotHit()
	{
		ShotSFXSub.clip = SoundController.Instance._360ShotHit;
		ShotSFXSub.Play ();
	}

	public void Play360BowledSFX()
	{
		ShotSFXMain.clip = SoundController.Instance._360BowledSFX;
		ShotSFXMain.Play ();
	}
}
