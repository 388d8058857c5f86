/*
 * Parameterless StrangeIoC signal; bound commands or listeners receive no arguments.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;


public class PlayCurrentMapClickedSignal : Signal
{
}
