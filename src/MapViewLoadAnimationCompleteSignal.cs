using strange.extensions.signal.impl;

/// <summary>
/// Dispatched when the map view has finished its load animation.
/// </summary>
public class MapViewLoadAnimationCompleteSignal : Signal
{
}
