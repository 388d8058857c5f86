/*
 * Parameterless StrangeIoC signal; anything bound to it receives no arguments.
 */
using strange.extensions.signal.impl;

public class InitializeEditorSignal : Signal
{
}
