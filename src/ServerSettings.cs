/*
 * Loads the server settings into ServerStatus and MissionClass, then downloads the images for both
 * ad lists; it also loads the update notice into AppUpdate on its own. Both coroutines post a form
 * built by Post to PHPManager's URL. They must run through StartCoroutine because they wait on WWW
 * requests, and Instance is set only in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Fetches the server's settings (ServerStatus) and update notice (AppUpdate) while the game
/// loads.
/// </summary>
public class ServerSettings : MonoBehaviour
{
	public static ServerSettings Instance;
	/// <summary>
	/// Set only after both ad lists are filled; a failed request or a parse error leaves it false.
	/// </summary>
	public bool _IsAdFetched = false;

	void Awake ()
	{
		Instance = this;
	}

	public IEnumerator FetchServerSettings ()
	{
		WWW download = Post ("ServerSettings");
		yield return download;
		if (!string.IsNullOrEmpty (download.error))
			yield break;
		JSONNode node = JSONNode.Parse (download.text) ["ServerSettings"];
		ServerStatus.IsMaintenance = "" + node ["maintenance"] == "1";
		// int.Parse throws on a non-numeric value, which ends the coroutine with the fields above
		// already changed.
		ServerStatus.AdTypeMenu = int.Parse (node ["admenu"]);
		ServerStatus.AdTypeGround = int.Parse (node ["adground"]);
		ServerStatus.InGameOverGroundState = int.Parse (node ["gameoverground"]);
		// The array lengths already held by ServerStatus decide how many entries are read.
		for (int i = 0; i < ServerStatus.MainMenuAdType.Length; i++)
			ServerStatus.MainMenuAdType [i] = node ["menuadtype"] [i];
		for (int i = 0; i < ServerStatus.GroundAdsType.Length; i++)
			ServerStatus.GroundAdsType [i] = node ["groundadtype"] [i];
		ServerStatus.EarnFreeCoinsReward = int.Parse (node ["freecoinsreward"]);
		MissionClass.CurrentServerMissionCount = int.Parse (node ["missions"]);
		PlayerPrefsManager.SaveMissionsFromServer ();
		yield return StartCoroutine (FetchAds (node ["inhouseads"], ServerStatus.InHouseAds));
		yield return StartCoroutine (FetchAds (node ["groundads"], ServerStatus.GroundAds));
		_IsAdFetched = true;
	}

	IEnumerator FetchAds (JSONNode ads, List<InHouseAds> list)
	{
		// Images load one at a time in reply order, and each ad is added once its image arrives.
		list.Clear ();
		for (int i = 0; i < ads.Count; i++) {
			WWW image = new WWW (ads [i] ["image"]);
			yield return image;
			list.Add (new InHouseAds { CODE = ads [i] ["code"], NAME = ads [i] ["name"], URL = ads [i] ["url"], IMAGE = image.texture });
		}
	}

	/// <summary>
	/// Without an answer the saved notice stays in force.
	/// </summary>
	public IEnumerator FetchAppUpdate ()
	{
		WWW download = Post ("AppUpdate");
		yield return download;
		if (!string.IsNullOrEmpty (download.error)) {
			PlayerPrefsManager.LoadAppUpdate ();
			yield break;
		}
		JSONNode node = JSONNode.Parse (download.text) ["AppUpdate"];
		AppUpdate.LatestVersion = int.Parse (node ["version"]);
		AppUpdate.AppUpdateTitle = node ["title"];
		AppUpdate.AppUpdateContent = node ["content"];
		AppUpdate.AppUpdateUri = node ["url"];
		// Example: version code 5 against a server version of 6 gives false, while 6 or more
		// allows play.
		AppUpdate.CanUserPlay = AppInfo.VersionCode >= AppUpdate.LatestVersion;
		PlayerPrefsManager.SaveAppUpdate ();
	}

	WWW Post (string action)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("action", action);
		form.AddField ("platform", AppInfo.Platform);
		form.AddField ("version", AppInfo.VersionCode);
		return new WWW (PHPManager.Instance.GetPHPURL, form);
	}
}
