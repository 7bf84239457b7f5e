using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The energy panel: a bar and a percentage of the energy left.
/// </summary>
public class GetMoreEnergyScript : MonoBehaviour
{
    public Image EnergyBar;
    public Text EnergyValue;

    public void UpdateEnergyStats()
    {
        float energy = EnergyManager.EnergyPercentage;
        EnergyBar.fillAmount = energy;
        EnergyValue.text = Mathf.RoundToInt(energy * 100f) + "%";
    }
}
