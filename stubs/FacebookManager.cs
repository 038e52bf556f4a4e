// Stand-in for the analytics service: it writes each event to the console and sends nothing.
using UnityEngine;

public class FacebookManager
{
	public static FacebookManager Instance = new FacebookManager();

	public void FBAnalyticsGameWin(string eventName, string description) => Debug.Log("Analytics: " + eventName + ", " + description);

	public void FBAnalyticsGameLose(string eventName, string description) => Debug.Log("Analytics: " + eventName + ", " + description);
}
