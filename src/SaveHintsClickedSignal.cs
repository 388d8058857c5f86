/*
 * Parameterless StrangeIoC signal; bound commands or listeners receive no arguments.
 */
using strange.extensions.signal.impl;
using UnityEngine;


public class SaveHintsClickedSignal : Signal
{
}
