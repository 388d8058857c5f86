/*
 * Parameterless StrangeIoC signal, dispatched after the hints enabled state switches.
 */
using strange.extensions.signal.impl;

public class
    EnableDisableHintsSignal : Signal
{
}
