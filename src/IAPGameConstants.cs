/*
 * Holds the store product keys and static helpers that start a purchase through
 * Purchaser.Instance. Purchaser registers every consumableIAPKeys entry as a consumable and pays
 * out coins by matching index, so this order must match its coin table: index 2 pays 500. The
 * other three keys are registered as non-consumables.
 */
using UnityEngine;

public class IAPGameConstants : MonoBehaviour
{

    public static string[] consumableIAPKeys =
	{
		"soccer2015.100coins",
		"soccer2015.200coins",
		"soccer2015.500coins",
		"soccer2015.1000coins",
	
	};
	public static string noAdsKey 							= "com.mini.sports.remove.ads.dragon";
	public static string unlockAllCharacters 				= "inapp.unlock.characters.dragon";
	public static string unlockAllModes 						= "inapp.unlock.modes.dragon";

	public static bool  shouldDisplayAds 				= true;
	public static bool shouldDisplayUnlockAllCharBtn 	= true;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	//IAP Opertions:
	public static void IAPCoins() {
		// Always buys the first coin pack, at index 0.
		Purchaser.Instance.BuyIAPCoins(consumableIAPKeys [0]);
	}
	
	public static void IAP_NoAds() {
		Purchaser.Instance.BuyIAPNoAds(noAdsKey);
	}

	public static void IAP_RestorePurchases() {
		Purchaser.Instance.RestorePurchases();
	}

	public static void IAP_UnlockCharacters() {
		Purchaser.Instance.BuyIAPUnlockCharacters(unlockAllCharacters);
	}
	public static void IAP_UnlockModes() {
		Purchaser.Instance.BuyIAPUnlockLevels(unlockAllModes);
	}
	// End of IAP
}
