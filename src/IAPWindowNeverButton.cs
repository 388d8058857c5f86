/*
 * Button inside a purchase window that exposes that window's origin for analytics.
 */
using UnityEngine;

public class IAPWindowNeverButton : ButtonView
{
    [SerializeField]
    private IAPWindow iapWindow;

    public string origin { get { return iapWindow.origin; } }
}
