/*
 * Shows Unity Ads rewarded videos and pays out when one finishes, as a singleton that survives
 * scene loads only when an object named DoNotDestroyOnLoad exists. A static flag makes Unity Ads
 * initialise only once. CheckForVideo refreshes the cached IsVideoAvailable, and ShowRewardedAd
 * sends the result to HandleShowResult. It also logs screen views for scenes 1 and 2.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideoScript : MonoBehaviour
{
	private static WatchVideoScript _Instance = null;
	public static WatchVideoScript Instance 
	{
		get
		{
			return _Instance;
		}
	}

	private bool _IsVideoAvailable;
	public bool IsVideoAvailable
	{
		get
		{
			return _IsVideoAvailable;
		}
	}

	void Awake()
	{
		if ( _Instance == null ) 
		{
			_Instance = this;
			if(GameObject.Find("DoNotDestroyOnLoad")!=null)
			{
				DontDestroyOnLoad(gameObject);
				Debug.Log ("DoNotDestroyOnLoad");	
			}
		} 
		else 
		{
			// A second copy is destroyed at once, so the first stays as Instance.
			DestroyImmediate(gameObject);
		}
	}
	
	static bool isUnityAdsInitialized = false;
	void Start ()
	{
		if (Advertisement.isSupported && !isUnityAdsInitialized)
		{
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			isUnityAdsInitialized = true;
		}
	}


	void OnLevelWasLoaded(int lvl)
	{
		if( lvl == 1 )
		{
			AnalyticsController.LogScreen("Menu");
		}
		else if( lvl == 2 )
		{
			AnalyticsController.LogScreen("Game");
		}
	}

	public void ShowRewardedAd ()
	{
		// When no video is ready the call does nothing, and no callback follows.
		if (Advertisement.IsReady ("rewardedVideoZone")) {
			
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideoZone", options);
		}
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");

			// In Ground a finished view is handed to GameOverScreen. In MainMenu it adds
			// EarnFreeCoinsReward (250 unless changed) to both coin totals, saves, refreshes the
			// label and syncs. Other scenes get nothing.
			if (Application.loadedLevelName == "Ground") {

				GameOverScreen.instance.PostWatchVideo ();
			} else if (Application.loadedLevelName == "MainMenu") {
				
				ScriptHandler.Instance.ShowEarnFreeCoins(ServerStatus.EarnFreeCoinsReward);
				UserProfile.EarnedCoins += ServerStatus.EarnFreeCoinsReward;
				UserProfile.Coins += ServerStatus.EarnFreeCoinsReward;

				PlayerPrefsManager.SaveCoins ();
				ScriptHandler.Instance.mainMenu.SetCoins ();
				StartCoroutine (PHPManager.Instance.UserSync ());
			}
			
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	public void CheckForVideo()
	{
		if (Advertisement.isSupported && Advertisement.IsReady ("rewardedVideoZone"))
			_IsVideoAvailable = true;
		else
			_IsVideoAvailable = false;
	}
	
}
