/*
 * Connects a Unity IAP button to game state: clicks report the product ID and window origin to
 * analytics and show a loader, while a completed purchase sets the no-ads flag and dispatches the
 * transaction signal. Completion is only observed once OnRegister has added the listener.
 */
using UnityEngine.Purchasing;
using VELREVEL.Analytics;

public class IAPButtonMediator : ButtonMediator<IAPButtonView>
{
    [Inject]
    public IAnalyticsService analyticsService
    { get; set; }

    [Inject]
    public WindowFactory windowFactory { get; set; }

    [Inject]
    public IPlayerSave playerSave { get; set; }

    [Inject]
    public IAPTransactionCompletedSignal transactionCompletedSignal { get; set; }

    public override void OnRegister()
    {
        view.onPurchaseComplete.AddListener(OnPurchaseComplete);
    }

    private void OnPurchaseComplete(Product product)
    {
        // Any completed product sets noAds; the product argument is not checked.
        playerSave.noAds = true;
        transactionCompletedSignal.Dispatch();
    }

    protected override void OnClick()
    {
        analyticsService.ReportEvent("itemBuyClicked",
            new AnalyticsParameter("itemType", view.productID),
            new AnalyticsParameter("iapWindowOrigin",
                view.origin));
        windowFactory.CreateLoader(5f).Show();
    }
}
