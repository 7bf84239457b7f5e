/*
 * Hides the assigned body object when this trigger touches a Wall-tagged collider.
 */
using UnityEngine;

public class BulletCheck : MonoBehaviour {
    public GameObject body;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Wall"))
        {
            body.SetActive(false);
        }
    }
}
