// Stand-in for the Appodeal ad SDK's client (AppodealAds.Unity): no ad network is reached. A
// rewarded video is loaded once initialized; showing it logs and reports shown on the next frame,
// then plays for two seconds of engine time before it reports finished and closed.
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
        const double videoSeconds = 2;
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
                double end = Time.now + videoSeconds;
                System.Action playing = null;
                playing = () =>
                {
                    if (Time.now < end - 1e-6)
                    {
                        EngineLoop.Post(playing);
                        return;
                    }
                    listener?.onRewardedVideoFinished(1, "reward");
                    listener?.onRewardedVideoClosed(true);
                };
                EngineLoop.Post(playing);
            });
        }

        public void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => this.listener = listener;
    }
}
