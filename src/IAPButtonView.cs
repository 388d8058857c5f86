/*
 * Exposes the serialized IAPButton's product ID and purchase event plus the IAPWindow's origin, so
 * the mediator reads them through one view.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class IAPButtonView : ButtonView
{
    [SerializeField] private IAPButton iapButton;
    [SerializeField] private IAPWindow iapWindow;

    public string productID => iapButton.productId;

    public string origin => iapWindow.origin;

    public UnityEvent<Product> onPurchaseComplete => iapButton.onPurchaseComplete;
}
