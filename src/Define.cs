/*
 * Shared constants and static state: the edition type, PlayerPrefs key names, ad and rating
 * limits, and counters that outlive scene changes.
 */
using UnityEngine;

public class Define {
	public enum APP_TYPE
	{
		FREE,		// 無料版(広告あり)
		PAYMENT,	// 有料版(広告なし)
		LITE,		// 軽量版(広告あり)
		NONE,		// 指定なし
	}
	/// <summary>
	/// This is not const, so it is set at runtime; until then it holds FREE, the enum's zero value.
	/// </summary>
	public static APP_TYPE app_type;
	public const bool unlockAllStage = false;
	public const string prefKeyTargetStage = "prefKeyTargetStage";
	public const string prefKeyTitlePageSelect = "prefKeyTitlePageSelect";
	public const string prefKeyClearedStage = "prefKeyClearedStage";
	public const string prefKeySound = "prefKeySound";
	public const string prefKeySE = "prefKeySE";
	public const int dispRatingCount = 2;
	public const int dispAdCount = 3;
	public const int dispAdInterval = 65;
	/// <summary>
	/// 3600 seconds is one hour.
	/// </summary>
	public const int howManyCallAdmobInterstitialResetSec = 3600;
	public const string prefKeyHowManyGames = "prefKeyHowManyGames";
	public const string prefKeyPleaseNever = "prefKeyPleaseNever";
	public const string prefKeyLastPleaseDate = "prefKeyLastPleaseDate";
	public const string prefKeyLastInterstitialDate = "prefKeyLastInterstitialDate";
	/// <summary>
	/// Gives a 14-digit timestamp whose string order matches time order.
	/// </summary>
	public static string dateFormat = "yyyyMMddHHmmss";
	public static int howManyCallAdmobInterstitial;
	public static bool isLaunch = true;
}
