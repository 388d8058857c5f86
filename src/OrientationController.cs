/*
 * Declares a completion signal and a command whose Execute only dispatches the injected
 * LevelOrientationSignal.
 */
using strange.extensions.signal.impl;
using strange.extensions.command.impl;
using UnityEngine;

public class NotificationCallbacksCheckCompletedSignal : Signal
{

}

public class NotificationCallbacksCheckCompletedCommand : Command
{
    [Inject]
    public LevelOrientationSignal levelOrientationSignal { get; set; }


    public override void Execute()
    {
        levelOrientationSignal.Dispatch();
    }
}
