using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the image alpha along a sine wave. Alpha is below zero for half of each cycle, and Color
/// stores that value as given.
/// </summary>
public class UGUISpriteGlowAnimation : MonoBehaviour
{
    private Image _image;
    public float Animationtime = 2f;

    public bool is_initialized = false;
    private float summation = 0f;

    void Start()
    {
        _image = GetComponent<Image>();
        is_initialized = true;
    }

    void Update()
    {
        if (!is_initialized)
            return;
        float t = Mathf.Sin(summation);
        // deltaTime already carries timeScale, so the glow stops while the game is paused, and runs
        // at double speed when timeScale is 2.
        summation += Time.deltaTime * Animationtime;
        _image.color = new Color(1, 1, 1, t);
    }
}
