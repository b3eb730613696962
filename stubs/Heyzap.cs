// Stand-in for the Heyzap ads SDK: starting it and showing an interstitial only say so on standard output.
// No ad is shown and nothing in the game changes.
using System;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) { Console.WriteLine("HeyzapAds.start " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Console.WriteLine("HZInterstitialAd.show"); }
}
