using System;
using System.Collections.Generic;
using BI.Ads;
using strange.extensions.context.impl;
using VELREVEL.Analytics;
using VELREVEL.Audio;
using VELREVEL.Backend;

/// <summary>
/// Binds the game's services, signals and window mediators, then starts them.
/// </summary>
public class MainContext : MVCSContext
{
    protected override void mapBindings()
    {
        injectionBinder.Bind<IPlayerSave>().To<PlayerSave>().ToSingleton();
        injectionBinder.Bind<IAnalyticsService>().ToValue(new MainAnalyticsService(new List<IAnalyticsService> { new FirebaseAnalyticsService(), new UnityAnalyticsService() }));
        MainAdService mainAdService = new MainAdService();
        injectionBinder.Bind<IAdService>().ToValue(mainAdService);
        injectionBinder.Bind<MainAdService>().ToValue(mainAdService);
        injectionBinder.Bind<WindowFactory>().ToValue(contextView.GetComponentInChildren<WindowFactory>());
        injectionBinder.Bind<GeneralParametersProvider>().ToValue(contextView.GetComponentInChildren<GeneralParametersProvider>());
        injectionBinder.Bind<SoundManager>().ToValue(contextView.GetComponentInChildren<SoundManager>());
        injectionBinder.Bind<HintsService>().ToSingleton();
        injectionBinder.Bind<TouchPositionContainer>().ToSingleton();
        injectionBinder.Bind<CurrentGameplayInfo>().ToSingleton();
        foreach (Type signal in new[] { typeof(OnPlayerSaveChangeSignal), typeof(ShowHideMenuSignal), typeof(MapViewLoadAnimationCompleteSignal),
            typeof(LevelOrientationSignal), typeof(EnableDisableHintsSignal), typeof(IAPTransactionCompletedSignal) })
        {
            injectionBinder.Bind(signal).ToSingleton();
        }

        commandBinder.Bind<HintsButtonClickedSignal>().To<HintsButtonClickedCommand>();
        commandBinder.Bind<NotificationCallbacksCheckCompletedSignal>().To<NotificationCallbacksCheckCompletedCommand>();

        mediationBinder.Bind<IAPWindow>().To<IAPWindowMediator>();
        mediationBinder.Bind<IAPButtonView>().To<IAPButtonMediator>();
        mediationBinder.Bind<IAPWindowCloseButton>().To<IAPWindowCloseButtonMediator>();
        mediationBinder.Bind<IAPWindowNeverButton>().To<IAPWindowNeverButtonMediator>();
    }

    public override void Launch()
    {
        RemoteConfig.ActivateFetched();
        MainAdService mainAdService = injectionBinder.GetInstance<MainAdService>();
        injectionBinder.GetInstance<GeneralParametersProvider>().Intialize(mainAdService);
        new SoundInAdsHandler().Initialize(mainAdService, injectionBinder.GetInstance<SoundManager>());
        // No notification service runs here, so the check completes at once.
        injectionBinder.GetInstance<NotificationCallbacksCheckCompletedSignal>().Dispatch();
    }
}
