// Stand-in for the MoPub ads wrapper (plain): banner shown/hidden, interstitials counted; no rewarded video is ready unless a test sets RewardedReady.
using UnityEngine;

public class MoPubAndEventListener : MonoBehaviour
{
	public static MoPubAndEventListener Instance;

	// Test-only: whether a rewarded video is ready.
	public static bool RewardedReady;

	public bool BannerShown { get; private set; }
	public int InterstitialCount { get; private set; }
	public int RewardedVideoCount { get; private set; }

	void Awake ()
	{
		Instance = this;
	}

	public void showTheBannerAd () { BannerShown = true; }

	public void hideTheBannerAd () { BannerShown = false; }

	public void showTheInterestialAd ()
	{
		InterstitialCount++;
		Debug.Log("Interstitial ad " + InterstitialCount);
	}

	public bool isRewardedReadyToPlay () { return RewardedReady; }

	public void showTheRewardedVideo ()
	{
		RewardedVideoCount++;
		Debug.Log("Rewarded video " + RewardedVideoCount);
	}
}
