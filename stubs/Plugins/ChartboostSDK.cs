// Stand-in for the Chartboost ad service: no ad is shown; each request prints one line.
using System;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("ad: interstitial asked at " + location + " (stand-in, no ad shown)");
        }
    }
}
