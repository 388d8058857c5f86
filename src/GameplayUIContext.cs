using strange.extensions.context.impl;

/// <summary>
/// Mediates the gameplay UI buttons; the services come from the main context.
/// </summary>
public class GameplayUIContext : MVCSContext
{
    protected override void mapBindings()
    {
        mediationBinder.Bind<MenuButtonView>().To<MenuButtonMediator>();
        mediationBinder.Bind<FacebookButton>().To<FacebookButtonMediator>();
        mediationBinder.Bind<RemoveAdsButton>().To<RemoveAdsButtonMediator>();
        mediationBinder.Bind<SoundButtonView>().To<SoundButtonMediator>();
        mediationBinder.Bind<RestartButton>().To<RestartButtonMediator>();
        mediationBinder.Bind<HintsYesButton>().To<HintsYesButtonMediator>();
        mediationBinder.Bind<HintsNoButton>().To<HintsNoButtonMediator>();
        mediationBinder.Bind<NeverButton>().To<NeverButtonMediator>();
        mediationBinder.Bind<NotNowButton>().To<NotNowButtonMediator>();
    }
}
