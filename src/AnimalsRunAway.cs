/*
 * Makes an animal flee when an object tagged as the player enters its trigger. Patrolling stops,
 * the Translate animator value is set to 1, and the NavMeshAgent heads at speed 2 toward a tagged
 * target.
 */
using UnityEngine;

public class AnimalsRunAway : MonoBehaviour
{

    public GameObject target;
    public Collider rangeCollider;

    public UnityEngine.NavMeshAgent agent;

    public Animator anim;

    public bool isRabbit;

    // Use this for initialization
    void Start()
    {
        // Looked up once at start. If no object carries the tag, target stays null and the flee
        // falls back to the world origin.
        target = GameObject.FindGameObjectWithTag("animalTarget");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            // Disabling rangeCollider and the CivilianPetrol component stops patrolling from
            // steering the agent away from the flee destination.
            rangeCollider.enabled = false;
            this.GetComponent<CivilianPetrol>().enabled = false;
            anim.SetFloat("Translate", 1f);
            if (target != null)
            {
                agent.SetDestination(target.transform.position);
                agent.speed = 2f;
            }
            else
            {
                agent.SetDestination(new Vector3(0, 0, 0));
                agent.speed = 2f;
            }
        }
    }
}
