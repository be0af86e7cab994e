// Plain stand-in for the ad SDK's GoogleMobileAds.Api.AdSize: empty, since nothing calls a member of it.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}
}
