// Stand-in for Unity IAP's IAPButton (UnityEngine.Purchasing): no store is reached. A click on the
// button starts a purchase and the store answers unpaid (purchase failed, logged). Only a test's
// own call to CompletePurchase makes a purchase complete.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public class Product
    {
    }

    [RequireComponent(typeof(Button))]
    public class IAPButton : MonoBehaviour
    {
        public string productId;
        public UnityEvent<Product> onPurchaseComplete { get; } = new UnityEvent<Product>();

        void Awake() => GetComponent<Button>().onClick.AddListener(Purchase);

        void Purchase()
        {
            Debug.Log("[IAP] purchase started: " + productId);
            Debug.Log($"[IAP] purchase failed: {productId}, PaymentDeclined");
        }

        /// <summary>Stand-in-only, for tests: the store approves a purchase of this product.</summary>
        public void CompletePurchase() => onPurchaseComplete.Invoke(new Product());
    }
}
