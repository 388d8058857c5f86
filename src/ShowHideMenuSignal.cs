/*
 * Bool signal: FacebookButtonMediator shows its view on true and hides it on false.
 */
using strange.extensions.signal.impl;

public class ShowHideMenuSignal : Signal<bool>
{
}
