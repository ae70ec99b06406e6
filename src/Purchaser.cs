using UnityEngine;
using UnityEngine.Purchasing;
/// <summary>
/// The store references are static and outlive any single Purchaser. Start configures purchasing
/// only while no controller exists.
/// </summary>
public class Purchaser: MonoBehaviour, IStoreListener
{
	private static IStoreController m_StoreController = null;    // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider;  // The store-specific Purchasing subsystems.
	private static string kProductNameAppleSubscription;
	private static string kProductNameGooglePlaySubscription;

	/// <summary>
	/// Set in Awake, so it points to the Purchaser that woke most recently.
	/// </summary>
	public static Purchaser Instance { get; set; }

	void Awake()
	{  
		Instance = this;
	}
	
	void Start()
	{
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
	}

	public void InitializePurchasing()
	{
    }

    /// <summary>
    /// Both references must be set; BuyProductID logs a failure and buys nothing otherwise.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // This is used if restore purchases is pressed
	public void RestorePurchases()
	{ 
	}

	//
	// --- IStoreListener
	//

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}
	
	
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// The default value of this enum is Complete. The store treats every purchase as finished.
		return new PurchaseProcessingResult();
	}
	

	public void BuyIAPCoins(string key)
	{
	}

	public void BuyIAPNoAds(string key)
	{
	}

	public void BuyIAPUnlockCharacters(string key)
	{
	}
	public void BuyIAPUnlockLevels(string key)
	{
	}

	/// <summary>
	/// Buys only products found for this store and marked availableToPurchase. The result arrives
	/// later through ProcessPurchase or OnPurchaseFailed.
	/// </summary>
	void BuyProductID(string productId)
	{
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
            Product product = m_StoreController.products.WithID(productId);
			// If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
				m_StoreController.InitiatePurchase(product);
            }
			// Otherwise ...
            else
            {
				// ... report the product look-up failure situation  
				Debug.Log ("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
		// Otherwise ...
        else
        {
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			Debug.Log("BuyProductID FAIL. Not initialized.");
        }
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
	}
}
