using strange.extensions.signal.impl;

public class LevelOrientationSignal : Signal
{
}
