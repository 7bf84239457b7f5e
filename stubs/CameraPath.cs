// Stand-in for the camera-path asset (CameraPathAnimator, CameraPathPoint): a path plays when its
// object is enabled or Play is called, moves its animated object through the points over pathTime
// seconds, and raises its started and finished events.
using UnityEngine;

public class CameraPathPoint : MonoBehaviour { }

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationStartedEventHandler();
    public delegate void AnimationFinishedEventHandler();

    public event AnimationStartedEventHandler AnimationStartedEvent;
    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public Transform animationObject;
    public Transform[] points = new Transform[0];
    public float pathTime = 10f;

    float elapsed = -1f;
    bool announced;

    void OnEnable() { Play(); }

    void OnDisable() { elapsed = -1f; }

    public void Play()
    {
        if (elapsed >= 0f) return;
        elapsed = 0f;
        announced = false;
    }

    // Started is raised on the path's first frame, after the Start of what was enabled with it.
    void Update()
    {
        if (elapsed < 0f) return;
        if (!announced)
        {
            announced = true;
            if (AnimationStartedEvent != null) AnimationStartedEvent();
        }
        elapsed = Mathf.Min(elapsed + Time.deltaTime, pathTime);
        float along = pathTime > 0f ? elapsed / pathTime * (points.Length - 1) : points.Length - 1;
        if (animationObject != null && points.Length > 0)
        {
            int i = Mathf.Min(Mathf.FloorToInt(along), points.Length - 1);
            Vector3 p = points[i].position;
            animationObject.position = i + 1 < points.Length ? Vector3.Lerp(p, points[i + 1].position, along - i) : p;
        }
        if (elapsed < pathTime) return;
        elapsed = -1f;
        if (AnimationFinishedEvent != null) AnimationFinishedEvent();
    }
}
