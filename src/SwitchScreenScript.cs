using UnityEngine;
using System.Collections;

/// <summary>
/// The script of the "LoadingScene": it shows for a moment, then loads Target.
/// </summary>
public class SwitchScreenScript : MonoBehaviour
{
    public static string Target = "Menu";

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(Target);
    }
}
