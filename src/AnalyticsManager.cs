/*
 * Reports game events to Unity Analytics. Each public method passes a fixed event name and its
 * arguments, as alternating key and value, to Send. Send builds a dictionary from them and posts
 * it with Analytics.CustomEvent. Enum states go as their names, so LevelStatus(LEVEL_ENDED, 3)
 * sends state "LEVEL_ENDED" and level 3.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Game events for Unity Analytics: each method sends one custom event carrying its arguments.
/// </summary>
public class AnalyticsManager : GenericSingletonClass<AnalyticsManager>
{
    public enum rewardedstate { FREE_COINS }
    public enum levelState { LEVEL_STARTED, LEVEL_ENDED, HIGH_LEVEL_STARTED, HIGH_LEVEL_ENDED }

    /// <summary>-1 for a level or character that does not apply.</summary>
    public void rewarded_watch(rewardedstate state, int level, int character)
    {
        Send("rewarded_watch", "state", state.ToString(), "level", level, "character", character);
    }

    public void LevelStatus(levelState state, int level)
    {
        Send("LevelStatus", "state", state.ToString(), "level", level);
    }

    public void LevelStatusOtherModes(string mode, levelState state, int level)
    {
        Send("LevelStatusOtherModes", "mode", mode, "state", state.ToString(), "level", level);
    }

    public void characterDeath(int level, int character)
    {
        Send("characterDeath", "level", level, "character", character);
    }

    public void characterUnlock(int character)
    {
        Send("characterUnlock", "character", character);
    }

    public void ComboUnlock(string combo)
    {
        Send("ComboUnlock", "combo", combo);
    }

    public void moregames()
    {
        Send("moregames");
    }

    public void rateus()
    {
        Send("rateus");
    }

    /// <summary>Pairs of key and value.</summary>
    void Send(string eventName, params object[] pairs)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        // Reads the params two at a time, so they must be string keys each followed by its value.
        // An odd count reads past the end of the array. A key that is not a string fails the cast,
        // and a repeated key makes Add throw.
        for (int i = 0; i < pairs.Length; i += 2)
            data.Add((string)pairs[i], pairs[i + 1]);
        Analytics.CustomEvent(eventName, data);
    }
}
