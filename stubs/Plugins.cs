// Stand-ins for the phone's native plug-ins (ads, analytics, the rating dialog): there is no ad
// network, analytics service or store here, so each prints what it is asked.
using UnityEngine;

public static class InterstitialAd
{
	/// <summary>With no ad network, answers AdmobInterstitialFailed to AdmobListener, as the
	/// native plug-in answers by message.</summary>
	public static void Request()
	{
		Debug.Log("ad: interstitial requested");
		GameObject listener = GameObject.Find("AdmobListener");
		if (listener)
			listener.SendMessage("AdmobInterstitialFailed");
	}
}

public static class Analytics
{
	public static void LogEvent(string category, string action, string label)
	{
		Debug.Log("analytics: " + category + " " + action + " " + label);
	}
}

/// <summary>The answer comes back as PleaseNow, PleaseRater or PleaseNever to PleaseListener.</summary>
public static class RatingDialog
{
	public static void Show() { Debug.Log("rating dialog shown"); }
}
