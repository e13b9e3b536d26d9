/*
 * Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): there is no ad network here, so
 * Initialize answers at once and keeps the status it gave.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus { }

    public static class MobileAds
    {
        public static InitializationStatus status;

        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            status = new InitializationStatus();
            initCompleteAction(status);
        }
    }
}
