// Stand-in for the Google mobile analytics component (plain): LogEvent records "category,action,label" in Logged.
using System.Collections.Generic;
using UnityEngine;

public class GoogleMobileAnalytics : MonoBehaviour
{
	public static GoogleMobileAnalytics instance;
	public static readonly List<string> Logged = new List<string>();

	void Awake ()
	{
		instance = this;
	}

	public void LogEvent (string category, string action, string label)
	{
		Logged.Add(category + "," + action + "," + label);
		Debug.Log("GoogleMobileAnalytics: " + category + "," + action + "," + label);
	}
}
