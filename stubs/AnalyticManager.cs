// Stand-in for the analytics service: events are printed, not sent.
using UnityEngine;

public static class AnalyticManager
{
	public static void Init()
	{
		Debug.Log("analytics: started");
	}

	public static void SendEvent(string key, string value)
	{
		Debug.Log("analytics: " + key + " = " + value);
	}
}
