/*
 * Mediates the Yes hints button: each click reports an analytics event, then dispatches
 * HintsButtonClickedSignal, so analytics fires before any hints handling runs.
 */
using VELREVEL.Analytics;

public class HintsYesButton : ButtonView
{
}

public class
    HintsYesButtonMediator : ButtonMediator<HintsYesButton>
{
    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    [Inject]
    public HintsButtonClickedSignal
        hintsButtonClickedSignal { get; set; }

    protected override void OnClick()
    {
        analyticsService.ReportEvent("hintsButtonYesClicked");
        hintsButtonClickedSignal.Dispatch();
    }
}
