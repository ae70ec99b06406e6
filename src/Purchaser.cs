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
		// If we have already connected to Purchasing ...
		if (IsInitialized())
		{
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		// Add the coin packs as consumables and the other products as non-consumables.
		for (int i = 0; i < IAPGameConstants.consumableIAPKeys.Length; i++)
		{
			builder.AddProduct(IAPGameConstants.consumableIAPKeys[i], ProductType.Consumable);
		}
		builder.AddProduct(IAPGameConstants.noAdsKey, ProductType.NonConsumable);
		builder.AddProduct(IAPGameConstants.unlockAllCharacters, ProductType.NonConsumable);
		builder.AddProduct(IAPGameConstants.unlockAllModes, ProductType.NonConsumable);

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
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
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Fetch the store-specific subsystem and begin the asynchronous restore; the result comes back
		// through the Action<bool> below, and each restored product through ProcessPurchase.
		var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
		apple.RestoreTransactions((result) => {
			Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
		});
	}

	//
	// --- IStoreListener
	//

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}
	
	
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		string id = args.purchasedProduct.definition.id;
		Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", id));

		// A coin pack adds the coins its key names, e.g. "soccer2015.500coins" adds 500.
		int[] coins = { 100, 200, 500, 1000 };
		for (int i = 0; i < IAPGameConstants.consumableIAPKeys.Length; i++)
		{
			if (id == IAPGameConstants.consumableIAPKeys[i])
			{
				GameConstants.updateCoins(GameConstants.getCoins() + coins[i]);
				if (GameObject.FindGameObjectWithTag("Header") != null)
				{
					GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
				}
			}
		}

		if (id == IAPGameConstants.noAdsKey)
		{
			GameConstants.setDisplayAds(false);
			if (GameObject.FindGameObjectWithTag("UI") != null)
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
			}
		}
		else if (id == IAPGameConstants.unlockAllCharacters)
		{
			if (UserProfileData.Share != null)
			{
				UserProfileData.Share.UnlockAllCharactersInApp();
			}
			else
			{
				for (int i = 0; i < 12; i++)
				{
					GameConstants.unlockItem("Player" + (i + 27));
				}
				PlayerPrefs.SetInt("UnlockAllCharBtn_KEY", 0);
				PlayerPrefs.Save();
			}
		}
		else if (id == IAPGameConstants.unlockAllModes)
		{
			if (GameModeListener.Share != null)
			{
				GameModeListener.Share.UnlockAllModes();
			}
			else
			{
				GameConstants.unlockItem("knockoutunlock");
			}
			GameConstants.setDisplayUnlockMode(false);
		}

		// Return a flag indicating the purchase has been completely received.
		return PurchaseProcessingResult.Complete;
	}
	

	public void BuyIAPCoins(string key)
	{
		BuyProductID(key);
	}

	public void BuyIAPNoAds(string key)
	{
		BuyProductID(key);
	}

	public void BuyIAPUnlockCharacters(string key)
	{
		BuyProductID(key);
	}
	public void BuyIAPUnlockLevels(string key)
	{
		BuyProductID(key);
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
		// A product purchase attempt did not succeed. Check failureReason for more detail.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.id, failureReason));
	}
}
