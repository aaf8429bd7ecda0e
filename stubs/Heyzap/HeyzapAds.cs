// Plain stand-in for the Heyzap ad SDK: there is no ad network here. Start says that the SDK
// started, no video is ever fetched, and Show says which ad it would show.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 1;

        public static void Start(string publisherId, int flags)
        {
            Console.WriteLine("Heyzap started (" + publisherId + ")");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Console.WriteLine("Heyzap shows an interstitial ad");
        }
    }

    public static class HZVideoAd
    {
        /// <summary>No video was fetched, so none is ever available.</summary>
        public static bool IsAvailable()
        {
            return false;
        }

        public static void Show()
        {
            Console.WriteLine("Heyzap shows a video ad");
        }
    }
}
