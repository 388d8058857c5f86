/*
 * On click, reports a window-closed analytics event tagged with the window's origin, then closes
 * the window.
 */
using VELREVEL.Analytics;

public class IAPWindowCloseButtonMediator : ButtonMediator<IAPWindowCloseButton> {
    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    protected override void OnClick()
    {
        analyticsService.ReportEvent("iapWindowClosed", "iapWindowOrigin", view.origin);
        view.Close();
    }
}
