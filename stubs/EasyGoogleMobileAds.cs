/*
 * Plain stand-in for the mobile-ads plug-in: showing an interstitial only prints that it was shown.
 */
using System;

public static class EasyGoogleMobileAds
{
    public class InterstitialManager
    {
        public void ShowInterstitial () { Console.WriteLine ("[ads] interstitial shown"); }
    }

    public static InterstitialManager GetInterstitialManager () { return new InterstitialManager (); }
}
