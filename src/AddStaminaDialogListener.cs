/*
 * Sells the current fighter a stamina or life boost, paid with 100 coins or with a rewarded ad.
 * The two buttons only raise the static events whose subscribers pick the coin or ad path, then
 * close the dialog. The ad path sets a GameConstants flag and asks AdController for an OnRewarded
 * ad, and the matching UpdateAfterAds method clears that flag and applies the gain. Each gain is
 * saved for the current fighter and copied into the bars of UpdateMenuScript.Share and
 * VersusMenuListener.Share, so both screens must be live.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "SubMenus/AddStaminaDialog", opened by UpdateMenuScript.addStamina/addPower, which subscribe
/// the coins and ad handlers. Stamina grows by 10 up to 100, life by 150 up to 5000, for the
/// current fighter.
/// </summary>
public class AddStaminaDialogListener : MonoBehaviour
{
    /// <summary>
    /// Points at the dialog that woke most recently.
    /// </summary>
    public static AddStaminaDialogListener Share;
    public Text titleLabel;

    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogUpdatePlayer;
    public static event OnClickEvent AlertDialogUpdatePlayerThroughAd;

    void Awake()
    {
        Share = this;
    }

    void Start()
    {
        // UpdateMenuScript.Share must already exist when the dialog starts, since the title comes
        // from it.
        titleLabel.text = UpdateMenuScript.Share.dialogName;
    }

    /// <summary>The coins button.</summary>
    public void okButtonClicked()
    {
        // The event fires before closeButtonClicked clears it, so each subscriber runs at most
        // once for each click.
        if (AlertDialogUpdatePlayer != null)
            AlertDialogUpdatePlayer();
        closeButtonClicked();
    }

    /// <summary>The video button.</summary>
    public void WatchVideoAdsClicked()
    {
        if (AlertDialogUpdatePlayerThroughAd != null)
            AlertDialogUpdatePlayerThroughAd();
        closeButtonClicked();
    }

    /// <summary>Removes both subscribers, so the next dialog fires only its own.</summary>
    public void closeButtonClicked()
    {
        AlertDialogUpdatePlayer = null;
        AlertDialogUpdatePlayerThroughAd = null;
        // Destroys the whole instantiated prefab, even if this script sits below its root.
        Destroy(transform.root.gameObject);
    }

    public void addStaminaThroughCoins()
    {
        if (PayCoins())
            AddStamina();
    }

    public void AddPowerThroughCoins()
    {
        if (PayCoins())
            AddPower();
    }

    public void addStaminaThroughAds()
    {
        // The flag stays set until StaminaUpdateAfterAds clears it.
        GameConstants.StaminaAddDialog = true;
        AskRewardedAd();
    }

    public void addPowerThroughAds()
    {
        GameConstants.PowerAddDialog = true;
        AskRewardedAd();
    }

    public void StaminaUpdateAfterAds()
    {
        GameConstants.StaminaAddDialog = false;
        AddStamina();
    }

    public void PowerUpdateAfterAds()
    {
        GameConstants.PowerAddDialog = false;
        AddPower();
    }

    void AskRewardedAd()
    {
        AdConstants.currentState = AdConstants.States.OnRewarded;
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
    }

    /// <summary>Takes 100 coins, or shows "Not Enough Coins".</summary>
    bool PayCoins()
    {
        // With 250 coins, 150 are left and the header is refreshed. With 99 coins, nothing is
        // taken and the alert opens.
        if (GameConstants.getCoins() < 100)
        {
            AlertDialogManager.descriptionText = "Not Enough Coins";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
            return false;
        }
        GameConstants.updateCoins(GameConstants.getCoins() - 100);
        // The header is optional and is refreshed only when it is found.
        if (GameObject.FindGameObjectWithTag("Header") != null)
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        return true;
    }

    void AddStamina()
    {
        // For example, a stamina of 95 gives min(105, 100) = 100.
        GameConstants.playerStamina = System.Math.Min(GameConstants.playerStamina + 10, 100);
        GameConstants.PlayerStamina = GameConstants.playerStamina;
        GameConstants.setStamina(GameConstants.getCurrentPlayer(), GameConstants.playerStamina);
        UpdateBars();
    }

    void AddPower()
    {
        GameConstants.playerLife = System.Math.Min(GameConstants.playerLife + 150, 5000);
        // Written into player 1's character too, so the next fight starts with the new life.
        UFE.config.player1Character.lifePoints = GameConstants.playerLife;
        GameConstants.setHealth(GameConstants.getCurrentPlayer(), GameConstants.playerLife);
        UpdateBars();
    }

    /// <summary>UpdateMenuScript's bars and percentages, as its Start shows them, and the versus
    /// screen's, as its own buy buttons set them.</summary>
    void UpdateBars()
    {
        UpdateMenuScript menu = UpdateMenuScript.Share;
        VersusMenuListener versus = VersusMenuListener.Share;
        // One fraction, for example 2500 / 5000 = 0.5, fills both health bars and the versus
        // screen's Health field.
        versus.ownhealth.fillAmount = versus.Health = menu.ownPower.fillAmount = GameConstants.playerLife / 5000f;
        versus.ownGauge.fillAmount = versus.Strength = menu.ownGauge.fillAmount = GameConstants.playerStamina / 100f;
        // The cast truncates, so a fill of 0.999 shows "99%".
        menu.StaminaText.text = versus.PlayerPercentage.text = (int)(menu.ownGauge.fillAmount * 100) + "%";
        menu.HealthText.text = versus.PlayerHealthPercentage.text = (int)(menu.ownPower.fillAmount * 100) + "%";
    }
}
