/*
 * Empty StrangeIoC signal type carrying no payload.
 */
using strange.extensions.signal.impl;

public class
    InitializeSingletonsSignal : Signal
{
}
