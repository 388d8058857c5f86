/*
 * Mediates the No hints button: each click only reports an analytics event and dispatches nothing.
 */
using VELREVEL.Analytics;

public class HintsNoButton : ButtonView
{
}

public class
    HintsNoButtonMediator : ButtonMediator<HintsNoButton>
{
    [Inject]
    public IAnalyticsService analyticsService { get; set; }

    protected override void OnClick()
    {
        analyticsService.ReportEvent("hintsButtonNoClicked");
    }
}
