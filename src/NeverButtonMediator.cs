/*
 * On click, clears the rate-message flag in the player save and reports a rate-message
 * never-clicked analytics event.
 */
using VELREVEL.Analytics;

public class NeverButtonMediator : ButtonMediator<NeverButton> {
    [Inject]
    public IPlayerSave playerSave { get; set; }
    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    protected override void OnClick()
    {
        playerSave.rateMessageEnabled = false;
        analyticsService.ReportEvent("rateMessageNeverClicked");
    }
}
