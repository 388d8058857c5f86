using VELREVEL.Analytics;

public class IAPButtonMediator : ButtonMediator<IAPButtonView>
{
    [Inject]
    public IAnalyticsService analyticsService
    { get; set; }

    [Inject]
    public WindowFactory windowFactory { get; set; }

    /// <summary>
    /// Reports which product and which window origin the purchase click came from.
    /// </summary>
    protected override void OnClick()
    {
        analyticsService.ReportEvent("itemBuyClicked",
            new AnalyticsParameter("itemType", view.productID),
            new AnalyticsParameter("iapWindowOrigin",
                view.origin));
        // Loader with a five second timeout covers the wait for the store response.
        windowFactory.CreateLoader(5f).Show();
    }
}
