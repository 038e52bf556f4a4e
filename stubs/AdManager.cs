// Stand-in for the ad service: it shows no ad and writes what it would show to the console.
using UnityEngine;

public class AdManager
{
	public static AdManager Instance = new AdManager();

	public void ShowAds() => Debug.Log("AdManager: interstitial ad shown");

	// The stand-in's rewarded video is watched at once, and the caller is told so.
	public void SeeVideoForMoreTime(GameObject caller)
	{
		Debug.Log("AdManager: rewarded video watched");
		caller.SendMessage("AdPlaySuccessful");
	}
}
