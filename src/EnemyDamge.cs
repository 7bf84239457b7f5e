/*
 * Deals 50 damage through its HealthController to any collider tagged as an enemy that enters this
 * trigger.
 */
using UnityEngine;

public class EnemyDamge : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ENEMY))
        {
            collision.gameObject.GetComponent<HealthController>().getHitWithDamage(50.0f, 1, true);

        }

    }
}
