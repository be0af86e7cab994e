/*
 * Gender values: Unknown is 0, then Male is 1 and Female is 2.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum Gender{
        Unknown = 0,
        Male,
        Female
    };
}
