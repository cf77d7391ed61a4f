using UnityEngine;

/// <summary>
/// Device checks and the calls into the phone plug-ins: ads, analytics, rating and the store.
/// </summary>
public class MyUtility {
	/// <summary>
	/// Minutes between two rating requests on the title.
	/// </summary>
	public const int pleaseRateInterval = 60 * 24;
	public const string moreAppsURL = "https://play.google.com/store/apps";

	/// <summary>
	/// A screen diagonal of 7 inches or more counts as a tablet.
	/// </summary>
	public static bool IsTablet(){
		float w = Screen.width / Screen.dpi;
		float h = Screen.height / Screen.dpi;
		return Mathf.Sqrt(w * w + h * h) >= 7f;
	}

	/// <summary>
	/// Screen density against the 160 dpi baseline.
	/// </summary>
	public static float ScreenScale(){
		return Screen.dpi / 160f;
	}

	public static bool isJP(){
		return Application.systemLanguage == SystemLanguage.Japanese;
	}

	public static void PostAnalyticsEvent(string category, string action, string label){
		Analytics.LogEvent(category, action, label);
	}

	/// <summary>
	/// Counts the request and asks the ad plug-in for the interstitial; its answer comes back to
	/// AdmobListener.
	/// </summary>
	public static void KickSplash(){
		Define.howManyCallAdmobInterstitial++;
		InterstitialAd.Request();
	}

	/// <summary>
	/// Shows the rating dialog; its answer comes back to PleaseListener.
	/// </summary>
	public static void KickPlease(){
		RatingDialog.Show();
	}

	public static int getPleaseRateInterval(){
		return pleaseRateInterval;
	}

	public static void KickMoreApps(){
		Application.OpenURL(moreAppsURL);
	}
}
