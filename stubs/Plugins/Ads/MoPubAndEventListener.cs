// Stand-in for the MoPub ads wrapper (plain): banner and interstitials only logged; no rewarded video is ready unless a test sets RewardedReady.
using UnityEngine;

public class MoPubAndEventListener : MonoBehaviour
{
	public static MoPubAndEventListener Instance;

	// Test-only: whether a rewarded video is ready.
	public static bool RewardedReady;

	public int RewardedVideoCount { get; private set; }

	void Awake ()
	{
		Instance = this;
	}

	public void showTheBannerAd () { }

	public void hideTheBannerAd () { }

	public void showTheInterestialAd () { Debug.Log("Interstitial ad"); }

	public bool isRewardedReadyToPlay () { return RewardedReady; }

	public void showTheRewardedVideo ()
	{
		RewardedVideoCount++;
		Debug.Log("Rewarded video " + RewardedVideoCount);
	}
}
