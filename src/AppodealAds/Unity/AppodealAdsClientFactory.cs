/*
 * Supplies the ads client; the factory always returns a new Android client, whatever the platform.
 */
using AppodealAds.Unity.Android;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
        internal static IAppodealAdsClient GetAppodealAdsClient()
        {           
          return new AndroidAppodealClient();
        }
    }
}
