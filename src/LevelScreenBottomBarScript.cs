/*
 * Registers this object's tween with the MainMenuManager singleton as the level-screen bottom bar,
 * keeping whichever bar registered first, and passes store button presses on to that manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScreenBottomBarScript: MonoBehaviour 
{

    // Use this for initialization
    void Start()
    {
        if (SingeltonBase<MainMenuManager>.Instance.LevelScreenBottomBar == null)
        {
            SingeltonBase<MainMenuManager>.Instance.LevelScreenBottomBar = this.GetComponent<AnimateTweenUsingPositionArray>();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnStoreButton()
    {
        SingeltonBase<MainMenuManager>.Instance.OnStoreButtonPressed();
    }
}
