using strange.extensions.context.impl;

/// <summary>
/// Loads maps into the editor and plays them.
/// </summary>
public class MapEditorContext : MVCSContext
{
    protected override void mapBindings()
    {
        injectionBinder.Bind<MapEditorController>().ToSingleton();
        injectionBinder.Bind<GameplayWrapper>().ToSingleton();
        injectionBinder.Bind<CurrentGameplayInfo>().ToSingleton();
        injectionBinder.Bind<InitializeGameplaySignal>().ToSingleton();
        commandBinder.Bind<LoadMapClickedSignal>().To<LoadMapClickedCommand>();
        commandBinder.Bind<PlayCurrentMapClickedSignal>().To<PlayCurrentMapClickedCommand>();
    }
}
