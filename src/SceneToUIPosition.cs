/*
 * Turns the object to face the main camera every frame. Pointers also bob up and down by
 * magnitude, ping-ponging one second each way.
 */
using UnityEngine;

public class SceneToUIPosition : MonoBehaviour
{
    private Camera mainCam = null;

    [SerializeField]
    private bool isPointer = false;

    [SerializeField]
    private float magnitude = 5;

    void Start()
    {
        // Camera.main is cached once here, so Update keeps facing the camera found at start.
        mainCam = Camera.main;
        if (this.isPointer)
        {
            LeanTween.moveLocalY(this.gameObject, this.transform.localPosition.y + this.magnitude, 1.0f).setEase(LeanTweenType.easeInOutSine).setLoopPingPong();
        }
    }

    void Update()
    {
        this.transform.LookAt(mainCam.transform);
    }
}
