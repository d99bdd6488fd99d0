// Stand-ins for the ad services, which can't be had here: the AdsManager and HeyzapAds plugins and
// Unity Ads. No network: each call writes what it would do to Player.log.
using UnityEngine;

public static class AdsManager
{
	public static void ShowBanner ()
	{
		Debug.Log ("ads: show banner");
	}

	public static void HideBanner ()
	{
		Debug.Log ("ads: hide banner");
	}

	public static void LoadAdmobInterstitial ()
	{
		Debug.Log ("ads: load AdMob interstitial");
	}

	public static void CancelAdmobInterstitial ()
	{
		Debug.Log ("ads: cancel AdMob interstitial");
	}

	public static void ShowAdmobInterstitial ()
	{
		Debug.Log ("ads: show AdMob interstitial");
	}

	public static void ShowLeadboltInterstial ()
	{
		Debug.Log ("ads: show Leadbolt interstitial");
	}

	public static void ShowHeyzapInterstitial ()
	{
		Debug.Log ("ads: show Heyzap interstitial");
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;

	public static void start (string publisherId, int flags)
	{
		Debug.Log ("ads: Heyzap start " + publisherId);
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
			Debug.Log ("ads: Unity Ads initialize " + gameId);
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Debug.Log ("ads: Unity Ads show");
		}
	}
}
