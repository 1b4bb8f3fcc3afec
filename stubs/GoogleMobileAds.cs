// Stand-ins for the ad plugin's types that its client interfaces name; nothing calls a member.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
