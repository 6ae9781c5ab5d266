// Stand-in for the AdMob Android plug-in: prints the banner shown or hidden; no ad is fetched.
using UnityEngine;

public enum AdMobAndroidAd { SMART_BANNER }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid {
	public static void createBanner (string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
		Debug.Log("Banner shown: " + type + " at " + placement);
	}
	public static void hideBanner (bool hide) { Debug.Log("Banner hidden: " + hide); }
}
