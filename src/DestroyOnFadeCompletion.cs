using UnityEngine;

/// <summary>
/// Destroy gameobject after fade out completes in animator.
/// </summary>

public class DestroyOnFadeCompletion : MonoBehaviour
{

    void FadeCompleted()
    {
        // Called by name from the fade animation's event. Renaming this method breaks that event.
        Destroy(gameObject);
    }

}
