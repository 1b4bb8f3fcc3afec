/*
 * Declares the two screen edges a banner can be anchored to.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
