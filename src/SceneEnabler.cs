using UnityEngine;

public class SceneEnabler : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and the Inspector can assign it.
    /// </summary>
    public GameObject Env;

    // All code in a method called Awake() is run when the object is initially created, before Start is called
    void Awake()
    {
    }
}
