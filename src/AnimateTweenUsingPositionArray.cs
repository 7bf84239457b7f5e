using System.Collections;
using UnityEngine;

/// <summary>
/// Slides this panel between the local positions the scene sets: Positions[0] is on screen and
/// Positions[1] off it. Tweens run on real time, so panels also move while the game is paused.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] Positions;

    const float Duration = 0.4f;

    public void InAnimation()
    {
        MoveToPostion(0);
    }

    public void OutAnimation()
    {
        MoveToPostion(1);
    }

    /// <summary>
    /// The latest call wins: a tween or delayed move still pending is dropped. With instant the
    /// panel is placed at once instead of sliding.
    /// </summary>
    public void MoveToPostion(int index, bool instant = false, float delay = 0f)
    {
        StopAllCoroutines();
        LeanTween.cancel(gameObject);
        if (delay > 0f)
        {
            StartCoroutine(MoveAfter(index, instant, delay));
        }
        else
        {
            Move(index, instant);
        }
    }

    IEnumerator MoveAfter(int index, bool instant, float delay)
    {
        float end = Time.unscaledTime + delay;
        while (Time.unscaledTime < end)
        {
            yield return null;
        }
        Move(index, instant);
    }

    void Move(int index, bool instant)
    {
        if (instant)
        {
            transform.localPosition = Positions[index];
        }
        else
        {
            LeanTween.moveLocal(gameObject, Positions[index], Duration).setUseEstimatedTime(true);
        }
    }
}
