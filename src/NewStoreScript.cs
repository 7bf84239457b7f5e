using UnityEngine;

/// <summary>
/// The gun shop's panels, which MainMenuManager slides in and out, and its categories.
/// </summary>
public class NewStoreScript : MonoBehaviour
{
    public AnimateTweenUsingPositionArray CategoryScreenUpgrdaesection;
    public AnimateTweenUsingPositionArray GunsModel;
    public AnimateTweenUsingPositionArray ButtonsCategorySection;
    public AnimateTweenUsingPositionArray MachineBottomBar;

    public GameObject MachineGunCategory;

    public void OnMachineGun()
    {
        MachineGunCategory.SetActive(true);
    }
}
