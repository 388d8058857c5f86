/*
 * Close button inside a purchase window; it exposes that window's origin and closes it.
 */
using UnityEngine;

public class IAPWindowCloseButton : ButtonView
{
    [SerializeField]
    private IAPWindow iapWindow;

    public string origin { get { return iapWindow.origin; } }

    public void Close()
    {
        iapWindow.Close();
    }
}
