using UnityEngine;

public class MainMenuBG: MonoBehaviour 
{

    // Use this for initialization
    void Start()
    {
        // Registers this tween only if none is set yet, so the first background keeps it.
        if (SingeltonBase<MainMenuManager>.Instance.BG == null)
        {
            SingeltonBase<MainMenuManager>.Instance.BG = this.GetComponent<AnimateTweenUsingPositionArray>();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
