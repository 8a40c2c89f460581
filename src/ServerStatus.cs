/*
 * Keeps static state shared across scenes: a maintenance flag, ad type settings, a ground
 * game-over state, the free-coins reward (250 by default) and two in-house ad lists.
 */
using System.Collections.Generic;

public class ServerStatus
{
	public static bool IsMaintenance = false;

	public static int AdTypeMenu = 3;
	public static int AdTypeGround= 3;

	public static int InGameOverGroundState = 1;

	public static string[] MainMenuAdType = new string[2];
	public static string[] GroundAdsType = new string[3];

	public static int EarnFreeCoinsReward = 250;

	public static List<InHouseAds> InHouseAds = new List<InHouseAds>();
	public static List<InHouseAds> GroundAds = new List<InHouseAds>();
}
