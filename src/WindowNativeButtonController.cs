/*
 * The back button acts only while its own window is on top; otherwise its priority is -1.
 */
using VELREVEL.Windows;
using UnityEngine;

public class WindowNativeButtonController : NativeButtonController
{
    [SerializeField]
    Window window = default;

    public override int GetPriority()
    {
        if (WindowManager.GetTopWindow() == null || WindowManager.GetTopWindow() != window)
        {
            return -1;
        }
        return base.GetPriority();
    }
}
