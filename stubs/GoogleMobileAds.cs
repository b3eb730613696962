// Stand-in for the Google Mobile Ads SDK: the two request types that IGoogleMobileAdsBannerClient names.
// No ad is requested or shown.

namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
}
