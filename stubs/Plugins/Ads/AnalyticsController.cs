// Stand-in for the analytics plugin wrapper (plain): events and screens logged.
using UnityEngine;

public static class AnalyticsController
{
	public static void LogEvent (string category, string action)
	{
		Debug.Log("Analytics event: " + category + "," + action);
	}

	public static void LogScreen (string screen)
	{
		Debug.Log("Analytics screen: " + screen);
	}
}
