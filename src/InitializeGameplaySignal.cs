using strange.extensions.signal.impl;

/// <summary>
/// Starts gameplay on the given map; the flag is passed through to gameplay initialization.
/// </summary>
public class InitializeGameplaySignal : Signal<MapModel, bool>
{
}
