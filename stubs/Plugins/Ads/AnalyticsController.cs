// Stand-in for the analytics plugin wrapper (plain): events and screens recorded in Logged and logged.
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticsController
{
	// "Event: category,action" and "Screen: name", in order.
	public static readonly List<string> Logged = new List<string>();

	public static void LogEvent (string category, string action)
	{
		Logged.Add("Event: " + category + "," + action);
		Debug.Log("Analytics event: " + category + "," + action);
	}

	public static void LogScreen (string screen)
	{
		Logged.Add("Screen: " + screen);
		Debug.Log("Analytics screen: " + screen);
	}
}
