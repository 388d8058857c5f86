/*
 * Parameterless signal for requesting an attempt to show a cross-promotion.
 */
using strange.extensions.signal.impl;

public class TryShowCrossPromoSignal : Signal { }
