using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar that shows a saved amount (coins or cash) in its text.
/// </summary>
public class FillerBar : MonoBehaviour
{
    public Text valueText;

    protected void updateBar(float value)
    {
        valueText.text = ((int)value).ToString();
    }
}
