/*
 * Two ad placement values, top and bottom, used when creating banners.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
    {
		Top,
		Bottom
    }
}
