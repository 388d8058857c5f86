/*
 * Parameterless StrangeIoC signal; listeners bound to it receive no arguments.
 */
using strange.extensions.signal.impl;

public class CreateMapClickedSignal : Signal
{
}
