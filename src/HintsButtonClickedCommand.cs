/*
 * Handles a hints button press by choosing one of four outcomes: switch hints directly, show the
 * hints tutorial once, play a rewarded video that unlocks hints, or show an error window. Hints
 * switch freely when already enabled, below the ad-free level number, with no-ads bought, or once
 * rights are acquired. The rewarded path subscribes to ad events and retains the command so its
 * callbacks still run after Execute returns.
 */
using BI.Ads;
using VELREVEL.Analytics;
using strange.extensions.command.impl;
using UnityEngine;

public class HintsButtonClickedCommand : Command
{
    [Inject]
    public IPlayerSave playerSave { get; set; }

    [Inject]
    public WindowFactory windowFactory { get; set; }

    [Inject]
    public EnableDisableHintsSignal enableDisableHintsSignal { get; set; }

    [Inject]
    public IAdService mainAdService { get; set; }

    [Inject]
    public GeneralParametersProvider generalParametersProvider { get; set; }

    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    [Inject]
    public HintsService hintsService { get; set; }

    public override void Execute()
    {
        // Enabled is tested first, so when hints are on this branch is always taken and no ad is
        // needed.
        if (hintsService.enabled
            || playerSave.maxLevelID <
            generalParametersProvider.parameters.adFreeLevelNumber
            || playerSave.noAds
            || hintsService.hintRightsAcquired)
        {
            hintsService.SwitchEnabled();
            enableDisableHintsSignal.Dispatch();
        }
        else if (!playerSave.hintsTutorialShown)
        {
            windowFactory.CreateHintsTutorialWindow().Show();
            playerSave.hintsTutorialShown = true;
        }
        else if (mainAdService.isRewardedVideoReady)
        {
            mainAdService.OnRewardedFinish +=
            OnRewardedVideoCompleted;
            mainAdService.OnAdClose +=
                OnAdClosed;
            mainAdService.ShowRewardedVideo();
            analyticsService
                .ReportEvent("rewardedVideoShown");
            // Keeps the command alive until OnAdClosed unsubscribes both handlers and releases it.
            Retain();
        }
        else
        {
            windowFactory.CreateErrorWindow().Show();
        }
    }

    private void OnAdClosed()
    {
        mainAdService.OnRewardedFinish -=
                OnRewardedVideoCompleted;
        mainAdService.OnAdClose -=
            OnAdClosed;
        Release();
    }

    private void OnRewardedVideoCompleted()
    {
        analyticsService
            .ReportEvent("rewardedVideoCompleted");
        // Set before switching, so later presses take the free first branch.
        hintsService.hintRightsAcquired = true;
        hintsService.SwitchEnabled();
        enableDisableHintsSignal.Dispatch();
    }
}
