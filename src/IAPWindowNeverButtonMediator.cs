/*
 * On click, turns off the purchase window flag in the player save and reports the click with the
 * window's origin.
 */
using VELREVEL.Analytics;

public class IAPWindowNeverButtonMediator : ButtonMediator<IAPWindowNeverButton> {
    [Inject]
    public IPlayerSave playerSave { get; set; }
    [Inject]
    public IAnalyticsService analyticsService{ get; set; }

    protected override void OnClick()
    {
        playerSave.iapWindowEnabled = false;
        analyticsService.ReportEvent("iapWindowNeverClicked", "iapWindowOrigin", view.origin);
    }
}
