/*
 * Two parameterless strange signals, one to initialize the player save and one to report a change
 * to it.
 */
using strange.extensions.signal.impl;

public class InitializePlayerSaveSignal : Signal
{

}

public class OnPlayerSaveChangeSignal : Signal
{

}
