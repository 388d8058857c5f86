/*
 * Signal carrying a single bool and declaring no members of its own.
 */
using strange.extensions.signal.impl;

public class ShowHideLogoSignal : Signal<bool>
{
}
