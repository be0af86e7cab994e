/*
 * Ad placement choices: Top is 0, Bottom follows as 1.
 */
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom
    };

}
