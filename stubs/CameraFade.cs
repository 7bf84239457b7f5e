// Stand-in for the CameraFade screen fader: it keeps the overlay colour the screen fades to
// (nothing is drawn).
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public Color m_TargetScreenOverlayColor = Color.clear;

    public void SetScreenOverlayColor(Color color)
    {
        m_TargetScreenOverlayColor = color;
    }

    public void StartFade(Color color, float duration)
    {
        m_TargetScreenOverlayColor = color;
    }
}
