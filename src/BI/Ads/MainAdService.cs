using AppodealAds.Unity;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.Events;

namespace BI.Ads
{
    /// <summary>
    /// Ad service over the Appodeal client; raises its events from the client's rewarded video
    /// reports.
    /// </summary>
    public class MainAdService : IAdService, IRewardedVideoAdListener
    {
        private readonly IAppodealAdsClient client;

        public event UnityAction OnRewardedFinish;
        public event UnityAction OnAdClose;
        public event UnityAction OnAdShow;

        /// <summary>
        /// How often an interstitial may be shown, as set from the remote parameters.
        /// </summary>
        public int adShowRate { get; set; }

        public MainAdService()
        {
            client = AppodealAdsClientFactory.GetAppodealAdsClient();
            client.setRewardedVideoCallbacks(this);
            client.initialize(Appodeal.REWARDED_VIDEO);
        }

        public bool isRewardedVideoReady
        {
            get
            {
                return client.isLoaded(Appodeal.REWARDED_VIDEO);
            }
        }

        public void ShowRewardedVideo()
        {
            client.show(Appodeal.REWARDED_VIDEO);
        }

        public void onRewardedVideoShown()
        {
            if (OnAdShow != null)
                OnAdShow();
        }

        public void onRewardedVideoFinished(double amount, string name)
        {
            if (OnRewardedFinish != null)
                OnRewardedFinish();
        }

        public void onRewardedVideoClosed(bool finished)
        {
            if (OnAdClose != null)
                OnAdClose();
        }
    }
}
