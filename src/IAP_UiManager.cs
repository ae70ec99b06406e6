/*
 * Forwards UI button presses to Purchaser.Instance. A coin button's GameObject name is parsed as
 * the index into consumableIAPKeys.
 */
using UnityEngine;

public class IAP_UiManager : MonoBehaviour
{
    void Start ()
    {

    }
    
    void Update ()
    {

    }
    
    public void buyIAP_Coins(GameObject buttonNumber)
    {
        int num = int.Parse(buttonNumber.name);
        Purchaser.Instance.BuyIAPCoins(IAPGameConstants.consumableIAPKeys[num]);
    }
    public void buyIAP_NoAds()
    {
        Purchaser.Instance.BuyIAPNoAds(IAPGameConstants.noAdsKey);
    }
}
