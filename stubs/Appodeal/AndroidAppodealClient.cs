// Stand-in for the Appodeal ad SDK's client (AppodealAds.Unity): no ad network is reached. A
// rewarded video is loaded once initialized; showing it logs and reports shown on the next frame,
// then finished and closed on the frame after.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int REWARDED_VIDEO = 128;
    }
}

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoShown();
        void onRewardedVideoFinished(double amount, string name);
        void onRewardedVideoClosed(bool finished);
    }

    public interface IAppodealAdsClient
    {
        void initialize(int adTypes);
        bool isLoaded(int adTypes);
        void show(int adTypes);
        void setRewardedVideoCallbacks(IRewardedVideoAdListener listener);
    }
}

namespace AppodealAds.Unity.Android
{
    using AppodealAds.Unity.Common;

    public class AndroidAppodealClient : IAppodealAdsClient
    {
        int loaded;
        IRewardedVideoAdListener listener;

        public void initialize(int adTypes)
        {
            loaded |= adTypes;
            Debug.Log("[Appodeal] initialize " + adTypes);
        }

        public bool isLoaded(int adTypes) => (loaded & adTypes) == adTypes && adTypes != 0;

        public void show(int adTypes)
        {
            if (!isLoaded(adTypes))
                return;
            Debug.Log("[Appodeal] show " + adTypes);
            EngineLoop.Post(() =>
            {
                listener?.onRewardedVideoShown();
                EngineLoop.Post(() =>
                {
                    listener?.onRewardedVideoFinished(1, "reward");
                    listener?.onRewardedVideoClosed(true);
                });
            });
        }

        public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => this.listener = listener;
    }
}
