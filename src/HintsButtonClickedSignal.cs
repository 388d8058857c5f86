/*
 * Parameterless signal the Yes hints button dispatches on each click.
 */
using strange.extensions.signal.impl;

public class HintsButtonClickedSignal : Signal
{
}
