/*
 * Checks the remove-ads purchase window opened through the bound WindowFactory. The tests cover
 * the saved day of its last showing, the purchase paths, the analytics lines tagged with the
 * window's origin, and how the back key treats stacked windows.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using VELREVEL.Windows;
using Xunit;

public class IAPWindowTests : GameTest
{
    /// <summary>
    /// Creates and shows the window, then steps once so it is on top before the caller clicks.
    /// </summary>
    static IAPWindow Open(string origin)
    {
        IAPWindow window = Bound<WindowFactory>().CreateIAPWindow(origin);
        window.Show();
        EngineLoop.Step();
        return window;
    }

    [Fact]
    public void BuyingIsReportedAndAnsweredUnpaidUnderALoader()
    {
        StartMain();
        Open("clicked");
        // The day is stored as year × 1000 + day of year, so the 45th day gives year × 1000 + 45.
        Assert.Equal(DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear, Bound<IPlayerSave>().lastIAPWindowShown);

        Click("BuyButton");
        Assert.Contains("LogEvent itemBuyClicked (itemType=remove_ads, iapWindowOrigin=clicked)", Log);
        Assert.Contains("[IAP] purchase failed: remove_ads", Log);
        Assert.IsType<LoaderWindow>(WindowManager.GetTopWindow());
        // A failed purchase keeps a loader on top. After 5.1 s the loader gives way to the
        // purchase window again, and ads stay on.
        EngineLoop.Run(5.1f);
        Assert.IsType<IAPWindow>(WindowManager.GetTopWindow());
        Assert.False(Bound<IPlayerSave>().noAds);
    }

    [Fact]
    public void ACompletedPurchaseRemovesAdsAndClosesTheWindow()
    {
        StartMain();
        IAPWindow window = Open("clicked");
        window.GetComponentInChildren<IAPButton>().CompletePurchase();
        Assert.True(Bound<IPlayerSave>().noAds);
        Assert.Null(WindowManager.GetTopWindow());
        EngineLoop.Run(0.5f);
        // The window leaves the stack at once but is destroyed only after half a second.
        Assert.True(window == null);
        Assert.False(Get<RemoveAdsButton>().on);
    }

    [Fact]
    public void CloseAndNeverAreReportedWithTheOrigin()
    {
        StartMain();
        Open("level");
        Click("IAPNeverButton");
        // Never only saves the flag; the window stays open until Close.
        Assert.False(Bound<IPlayerSave>().iapWindowEnabled);
        Assert.Contains("LogEvent iapWindowNeverClicked (iapWindowOrigin=level)", Log);

        Click("CloseButton");
        Assert.Contains("LogEvent iapWindowClosed (iapWindowOrigin=level)", Log);
        Assert.Null(WindowManager.GetTopWindow());
    }

    [Fact]
    public void TheBackKeyClosesOnlyTheTopWindow()
    {
        StartMain();
        IAPWindow first = Open("first");
        Open("second");
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Step();
        Assert.Contains("iapWindowClosed (iapWindowOrigin=second)", Log);
        Assert.DoesNotContain("iapWindowOrigin=first", Log);
        Assert.Same(first, WindowManager.GetTopWindow());

        Bound<WindowFactory>().CreateLoader(5f).Show();
        EngineLoop.Step();
        // With a loader on top, Escape must not close the purchase window beneath it.
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Step();
        Assert.DoesNotContain("iapWindowOrigin=first", Log);
    }
}
