/*
 * StrangeIoC signal whose dispatch hands one LevelObject to each listener.
 */
using strange.extensions.signal.impl;

public class LoadMapClickedSignal : Signal<LevelObject>
{
}
