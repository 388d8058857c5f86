using UnityEngine.Events;

namespace BI.Ads
{
    public interface IAdService
    {
        bool isRewardedVideoReady { get; }

        event UnityAction OnRewardedFinish;
        event UnityAction OnAdClose;
        event UnityAction OnAdShow;

        void ShowRewardedVideo();
    }
}
