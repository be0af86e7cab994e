// Plain stand-in for the ad SDK's GoogleMobileAds.Api.AdRequest: empty, since nothing calls a member of it.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}
}
