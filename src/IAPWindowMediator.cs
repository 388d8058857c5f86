/*
 * On registration, listens for completed transactions so it can close the purchase window, and
 * stamps the player save with the day it was shown.
 */
using VELREVEL.Strange;
using System;

public class IAPWindowMediator : BIMediator<IAPWindow> {
    [Inject]
    public IAPTransactionCompletedSignal transactionCompletedSignal { get; set; }
    [Inject]
    public IPlayerSave playerSave { get; set; }

    public override void OnRegister()
    {
        transactionCompletedSignal.AddListener(OnTransactionCompleted);
        // Encodes the local date as year times 1000 plus day of year (1 to 366), so any later day
        // gives a larger number.
        playerSave.lastIAPWindowShown = DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear;
    }

    private void OnTransactionCompleted()
    {
        view.Close();
    }

    public override void OnRemove()
    {
        // Removing the listener on removal keeps completed transactions from calling Close on a
        // window that is gone.
        transactionCompletedSignal.RemoveListener(OnTransactionCompleted);
    }
}
