using UnityEngine;

/// <summary>
/// One of the game's own ad banners, as the server lists them in ServerStatus.
/// </summary>
public class InHouseAds
{
	public string CODE = string.Empty;
	public string NAME = string.Empty;
	public string URL = string.Empty;
	public Texture2D IMAGE;
}
