using UnityEngine;

/// <summary>
/// The coins and cash tabs of the IAP screen; MainMenuManager opens one panel and hides both tab
/// buttons. Nothing is sold here: no store is called.
/// </summary>
public class IAPScreenManager : MonoBehaviour
{
    public AnimateTweenUsingPositionArray CoinsPanel;
    public AnimateTweenUsingPositionArray CoinsButton;
    public AnimateTweenUsingPositionArray CashButton;
    public AnimateTweenUsingPositionArray CashPanel;
}
