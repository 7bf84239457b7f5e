using UnityEngine;

/// <summary>
/// Plays the interface sounds, when the sound setting allows.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public enum Sound { ButtonPress }

    public AudioSource ButtonPress;

    static SoundManager instance;

    public static SoundManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    public void Play(Sound sound)
    {
        if (sound == Sound.ButtonPress)
        {
            Methods.playSound(ButtonPress);
        }
    }
}
