/*
 * Routes rewarded-video results from AdController to the game. The handlers are subscribed while
 * this component is enabled and removed when it is disabled. GaveReward grants a reward chosen by
 * the first GameConstants flag that is set, checked in this order: level unlock, character unlock,
 * pin-up, stamina, power, and otherwise 100 coins. NoRewardedVideo grants the same reward and then
 * calls a static method on an Android Java class.
 */
using UnityEngine;
using UnityEngine.UI;

public class PluginCallBacksManager : MonoBehaviour
{
    void OnEnable()
    {
        // Subscribing here and removing in OnDisable stops the static events from calling a
        // disabled instance. Removal matches because delegates built from the same method and
        // target compare equal.
        AdController.gaveRewardMethod +=
            new AdController.rewardedVideoWatched(GaveReward);
        AdController.noRewardedVideoMethod +=
          new AdController.noRewardedVideo(NoRewardedVideo);
    }
    void OnDisable()
    {
        AdController.gaveRewardMethod -=
            new AdController.rewardedVideoWatched(GaveReward);
        AdController.noRewardedVideoMethod -=
          new AdController.noRewardedVideo(NoRewardedVideo);
        resumetime();
    }
    void GaveReward()
    {
        Debug.Log("Reward for User");
        if (!AdConstants.sawRewardedAd)
        {
            AdConstants.sawRewardedAd = false;

            // Only the first flag that is set is handled. Of these branches, only level, character
            // and pin-up clear their own flag.
            if (GameConstants.LevelUnlockButton == true)
            {
                GameConstants.LevelUnlockButton = false;
                // Raises the unlocked count read for the current nested mode by one, e.g. 4
                // becomes 5.
                GameConstants.setUnlockedItems(GameConstants.getUnlockedItems(GameConstants.NestedgameMode) + 1);

                // Level objects are named by number, so this finds the level just unlocked and
                // hides its first child.
                GameObject LockedIcon = GameObject.Find(GameConstants.getUnlockedItems(GameConstants.NestedgameMode).ToString());
                if (LockedIcon != null)
                {
                    LockedIcon.transform.GetChild(0).gameObject.SetActive(false);
                }
                // LevelNo is the level after the newly unlocked one: after unlocking 5 it is 6,
                // and the log prints 5.
                int LevelNo = GameConstants.getUnlockedItems(GameConstants.NestedgameMode) + 1;

                Debug.Log("unlock level analytics here of level ..............." + (LevelNo - 1));

                GameObject LockedLevel = GameObject.Find(LevelNo.ToString());
                GameObject UnlockImage = GameObject.Find("UnlockImage");


                // Below 30 the marker moves onto the next locked level; from 30 on, or with no such
                // level on screen, it is hidden (it may be hidden already).
                if (LevelNo < 30 && LockedLevel != null)
                {
                    UnlockImage.transform.position = LockedLevel.transform.position;
                }
                else if (UnlockImage != null)
                    UnlockImage.SetActive(false);
            }

            else if (GameConstants.CharacterUnlockButton == true)
            {
                Debug.Log("..............ADD0");
                // Each character button keeps an ad counter under the key TotalAdds plus the
                // button number. When isItemUnlockedADD reports true, the item is unlocked with
                // value 2; otherwise the counter goes up by one.
                if (GameConstants.isItemUnlockedADD(("TotalAdds" + UserProfileData.Share.buttonNumber), UserProfileData.Share.buttonNumber))
                {
                    Debug.Log("..............ADDif");
                    GameConstants.unlockItem2(("TotalAdds" + UserProfileData.Share.buttonNumber), 2);
                    UserProfileData.Share.unlockItemThroughAdd();
                    WatchAddAlertDialogEditePlayer.Share.UpdateStatus(); WatchAddAlertDialogEditePlayer.Share.Closed();
                }
                else
                {
                    // For example, a stored count of 1 is saved as 2.
                    int adCount = GameConstants.getAddNumber("TotalAdds" + UserProfileData.Share.buttonNumber) + 1;
                    Debug.Log("..............ADDelse" + UserProfileData.Share.buttonNumber + adCount);
                    GameConstants.unlockItemADD("TotalAdds" + UserProfileData.Share.buttonNumber, adCount);
                    WatchAddAlertDialogEditePlayer.Share.UpdateStatus();
                }
                GameConstants.CharacterUnlockButton = false;
            }


            else if (GameConstants.PinUpButtonClick == true)
            {
                #region Pluginnn
                ControlsScript.Share1.PinUp(); PinUpDialogListener.Share.GlobalClose(); GameConstants.PinUpButtonClick = false;

                #endregion
            }
            else if (GameConstants.StaminaAddDialog == true)
            {
                #region Plugin


                AddStaminaDialogListener.Share.StaminaUpdateAfterAds();
                Debug.Log("in stamina increase add");
                #endregion
            }
            else if (GameConstants.PowerAddDialog == true)
            {
                #region Plugin

                AddStaminaDialogListener.Share.PowerUpdateAfterAds(); Debug.Log("in power increase add");
                #endregion
            }
            else
            {

                // The plain reward adds 100 both to testCoins and to the saved coin total, then
                // refreshes the header if one exists.
                AdConstants.testCoins = AdConstants.testCoins + 100;
                GameConstants.updateCoins(GameConstants.getCoins() + 100);

                if (GameObject.FindGameObjectWithTag("Header") != null)
                {
                    GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

                }
            }

        }
    }


    void NoRewardedVideo()
    {
        // The reward is granted before the Java call is made.
        GaveReward();
         show_read();
         pausetime();
    }
    public void show_read()
    {
        AndroidJavaObject sdkObj = new AndroidJavaObject("com.dragonfight.MyAd");
        sdkObj.CallStatic("showrew");
        // Releases the Java object's reference right after the static call.
        sdkObj.Dispose();
    }

    public void resumetime()
    {
    }
    
    public void pausetime()
    {
    }

}
