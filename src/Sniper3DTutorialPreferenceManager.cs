/*
 * Stores each tutorial flag as a PlayerPrefs int under a fixed key, 1 for true and 0 for false,
 * through the private Get and Set pair that every public accessor calls.
 */
using UnityEngine;

/// <summary>
/// Saved flags for the tutorials the player has been through.
/// </summary>
public static class Sniper3DTutorialPreferenceManager
{
    /// <summary>
    /// Any stored value other than 1, including an unset key read as 0, counts as not yet seen.
    /// </summary>
    static bool Get(string key) { return PlayerPrefs.GetInt(key) == 1; }
    /// <summary>
    /// Writing false stores 0 rather than deleting the key, so the flag reads false either way.
    /// </summary>
    static void Set(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

    public static bool GetHasBeenThroughGamePlayMovementTutorial() { return Get("GamePlayMovementTutorial"); }
    public static void SetHasBeenThroughGamePlayMovementTutorial(bool value) { Set("GamePlayMovementTutorial", value); }
    public static bool GetHasBeenThroughGamePlayTutorial() { return Get("GamePlayTutorial"); }
    public static void SetHasBeenThroughGamePlayTutorial(bool value) { Set("GamePlayTutorial", value); }
    public static bool GetHasBeenThroughGamePlayTutorial2() { return Get("GamePlayTutorial2"); }
    public static void SetHasBeenThroughGamePlayTutorial2(bool value) { Set("GamePlayTutorial2", value); }
    public static bool GetHasBeenThroughGamePlayTutorial3() { return Get("GamePlayTutorial3"); }
    public static void SetHasBeenThroughGamePlayTutorial3(bool value) { Set("GamePlayTutorial3", value); }
    public static bool GetHasBeenThroughSquadChangeTutorial() { return Get("SquadChangeTutorial"); }
    public static void SetHasBeenThroughSquadChangeTutorial(bool value) { Set("SquadChangeTutorial", value); }
    /// <summary>
    /// The menu tutorial flag has only a setter in this class.
    /// </summary>
    public static void SetHasBeenThroughMenuTutorial(bool value) { Set("MenuTutorial", value); }
}
