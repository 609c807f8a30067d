// Stand-in for the Heyzap ad SDK: no ads are fetched or shown; each call is printed as one line.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int flags) => Host.Print("ads started for " + publisherId + " with flags " + flags);
}

public static class HZInterstitialAd
{
	public static void show(string tag) => Host.Print("interstitial ad shown, tag \"" + tag + "\"");
}
