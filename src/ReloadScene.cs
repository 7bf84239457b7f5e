/*
 * Reloads the currently loaded scene, either from an on-screen Reload button or the R key; both
 * paths call the same reload method.
 */
using UnityEngine;

/// <summary>
/// To reload currently loaded level.
/// </summary>

public class ReloadScene : MonoBehaviour
{
	private void OnGUI()
    {
        if (GUILayout.Button("Reload"))
        {
            Reload();
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Reload();
        }
    }

    private void Reload()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

	
}
