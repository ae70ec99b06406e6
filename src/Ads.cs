/*
 * Serializable container of ad settings held as plain strings, with empty or preset defaults,
 * meant to be filled from stored or downloaded data.
 */
using UnityEngine;

[System.Serializable]
public class Ads
{
    public string appLink = string.Empty;
    public string accountLink = string.Empty;
    public string promotedAppLink = string.Empty;
    
    public string Extras_key = ("(0_off) (1_fb^s) (2_fb^v) (3_uni^v) (4_uni^r)");
    
    //timerads
    public string adAfterPlay = "0";
    /// <summary>
    /// Delays, flags and counts are stored as text, so any reader must parse them before using them
    /// as numbers.
    /// </summary>
    public string TimetoDelayAdinSeconds = "10";
    public string shouldbanneradshowinmatch = "1";
    public string mainmenucount ="1";
    public string gameovercount ="1";
    public string pausemenucount="1";
    public string onbecomeactivecount ="1";
    public string onplayingcount = "1";
    

    //admob
    public string admobAppID = string.Empty;
    public string admobBanner = string.Empty;
    public string admobStatic = string.Empty;
    public string admobVideo = string.Empty;
    public string admobRewarded = string.Empty;


    //unityads
    public string unity_app_id = string.Empty;
    public string unity_skippable_video = string.Empty;
    public string unity_rewarded_video = string.Empty;

    /// <summary>
    /// Each per-screen setting is a list of numbers joined by '+', with "0" as the preset for the
    /// screens not given a list.
    /// </summary>
    public string onBecomeActive = "0";
    public string onGameover = "6+5+1+2+3+21";
    public string onHalfSummaryMenu = "6+5+1+2+3+21";
    public string onMainMenu = "1+2+3+21";
    public string onPauseMenu = "1+2+3+21";
    public string onPlaying = "0";
    public string onRewarded = "9+12+8+10+20"; 
    public string onMoreGames = "1";
}
