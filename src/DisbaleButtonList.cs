using UnityEngine;

/// <summary>
/// Shows or hides a list of control buttons together, e.g. while a scripted action runs.
/// </summary>
public class DisbaleButtonList : MonoBehaviour
{
    public GameObject[] Buttons;

    public void ButtonsStatus(bool status)
    {
        foreach (GameObject button in Buttons)
        {
            button.SetActive(status);
        }
    }
}
