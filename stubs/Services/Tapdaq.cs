// Stand-in for the Tapdaq ad service and the game's wrappers around it (NORRELIATapdaqHandler,
// TGBTapdaqHandler, AdManager): no ad is shown; each call logs the ad that would show.
using UnityEngine;

public class NORRELIATapdaqHandler : SingeltonBase<NORRELIATapdaqHandler>
{
    public void ShowLevelEndAd() { Debug.Log("Ad: the level end ad would show"); }
    public void ShowCrossPromotionOnNoInventory(int level) { Debug.Log("Ad: the cross promotion would show after level " + level); }
    public void CloseMenuAd() { Debug.Log("Ad: the menu ad would close"); }
    public void showMainMenuTapdaq() { Debug.Log("Ad: the main menu ad would show"); }
}

public class TGBTapdaqHandler : SingeltonBase<TGBTapdaqHandler>
{
    public void setSceneLoaded() { Debug.Log("Ad: scene loaded, an ad could show"); }
}

public static class AdManager
{
    public static void ShowTapdaqAd() { Debug.Log("Ad: an interstitial ad would show"); }
}
