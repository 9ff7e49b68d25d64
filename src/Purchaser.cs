using System;
using UnityEngine;
using UnityEngine.Purchasing;
using biscuit.Utils;


/// <summary>
/// Serializable so the item list can be edited in the inspector.
/// </summary>
[Serializable]
public class IAPItem
{
    public string productID;
    public ProductType productType;
    public int value;
}


/// <summary>
/// Wraps Unity IAP: registers a subscription plus the items in iapItems, and reports matching
/// purchases through a single success callback.
/// </summary>
public class Purchaser : SingletonMonoBehaviour<Purchaser>, IStoreListener
{
    /// <summary>
    /// These are static, so once any instance is initialized, IsInitialized is true for all of
    /// them.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    public static string kProductIDSubscription = "subscription";

    public IAPItem[] iapItems;

    /// <summary>
    /// There is one slot: each BuyProduct call replaces the previous callback, and BuySubscription
    /// leaves it unchanged.
    /// </summary>
    private System.Action<IAPItem> onSuccess;

    // Apple App Store-specific product identifier for the subscription product.
    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";

    // Google Play Store-specific product identifier subscription product.
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";
    
    void Awake()
    {
    }


    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs {
            {kProductNameAppleSubscription, AppleAppStore.Name},
            {kProductNameGooglePlaySubscription, GooglePlay.Name},
        });

        if (iapItems != null)
        {
            foreach (IAPItem item in iapItems)
            {
                // Registered with no store-specific ids, so productID has to be the same on every
                // store.
                builder.AddProduct(item.productID, item.productType);
            }
        }

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // Both are set together in OnInitialized; after OnInitializeFailed they stay null and
        // every purchase reports Not initialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyProduct(int index, Action<IAPItem> callBack = null)
    {
        // index must be within iapItems, or an IndexOutOfRangeException is thrown.
        this.BuyProduct(this.iapItems[index].productID, callBack);
    }

    public void BuyProduct(string id, Action<IAPItem> callBack = null)
    {
        onSuccess = callBack;
        BuyProductID(id);
    }

    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID gives null for an id that was not registered.
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                HeaderMenu.ShowNotification("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
            HeaderMenu.ShowNotification("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || 
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // We are not running on an Apple device.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Only ids listed in iapItems reach the callback, and only the first match; the subscription
    /// and unknown ids are completed without it. Returning Complete tells the store the purchase is
    /// finished, so it is not delivered again. Restored transactions arrive here too and fire
    /// whatever callback was set last.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        foreach (var item in iapItems)
        {
            if (String.Equals(args.purchasedProduct.definition.id, item.productID, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                if(onSuccess != null)
                    onSuccess(item);
                break;
            }
        }

        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// A failure is only logged; the stored callback stays set for a later success.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }
}
