/*
 * On click, only reports a rate-message analytics event; the player save is left unchanged.
 */
using VELREVEL.Analytics;

public class NotNowButtonMediator : ButtonMediator<NotNowButton> {
    [Inject]
    public IPlayerSave playerSave { get; set; }
    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    protected override void OnClick()
    {
        analyticsService.ReportEvent("rateMessageNowNowClicked");
    }
}
