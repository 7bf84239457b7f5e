// Stand-in for the CameraFade screen fader: it keeps the overlay colour the screen would show and
// fades it to the target colour over the given time (nothing is drawn).
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public Color m_TargetScreenOverlayColor = Color.clear;
    public Color m_CurrentScreenOverlayColor = Color.clear;
    Color fadeFrom;
    float fadeTime, fadePassed;

    public void SetScreenOverlayColor(Color color)
    {
        m_CurrentScreenOverlayColor = m_TargetScreenOverlayColor = color;
        fadeTime = 0f;
    }

    public void StartFade(Color color, float duration)
    {
        fadeFrom = m_CurrentScreenOverlayColor;
        m_TargetScreenOverlayColor = color;
        fadeTime = Mathf.Max(duration, 1E-4f);
        fadePassed = 0f;
    }

    void Update()
    {
        if (fadeTime <= 0f) return;
        fadePassed += Time.deltaTime;
        m_CurrentScreenOverlayColor = Color.Lerp(fadeFrom, m_TargetScreenOverlayColor, fadePassed / fadeTime);
        if (fadePassed >= fadeTime) fadeTime = 0f;
    }
}
