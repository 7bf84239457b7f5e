/*
 * Drives an enemy toward target once startFollow is set, for as long as alive holds. Each frame of
 * a follow sets the walk animation and steers the NavMeshAgent. On arrival it adds to
 * Constants.superMoveEnemyCount, stops the EnemyPetrol and sets followComplete. The next Update
 * then zeroes the patrol speed and disables this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class superMoveFollow : MonoBehaviour
{

    public Transform target, previousPos;
    NavMeshAgent agent;
    Animator anim;
    int waitInc;
    public bool startFollow, goBack;
    public AudioSource holdSound;

    EnemiesType enemyType;
    bool holdSoundScheduled, onceplayed;

    bool followComplete;
    public bool alive = true;

    // Use this for initialization
    void Start()
    {
        enemyType = GetComponent<EnemiesType>();

        agent = gameObject.GetComponent<NavMeshAgent>();

        anim = gameObject.GetComponent<Animator>();

    }

    void soundDelay()
    {
        Constants.enemySound = false;
    }

    /// <summary>
    /// This is invoked by name from Update. A missing holdSound is skipped, and any exception from
    /// playing is logged rather than thrown.
    /// </summary>
    public void DelayHoldSound()
    {
        try
        {
            if (holdSound != null)
            {
                holdSound.Play();
            }
        }
        catch (System.Exception e)
        {
            Debug.Log(e);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (startFollow && alive)
        {
            if (!holdSoundScheduled)
            {
                // holdSoundScheduled is never cleared, so the hold sound is scheduled once in this
                // component's life.
                holdSoundScheduled = true;

                // holdSoundScheduled keeps the hold sound to one delayed play per follow, at a
                // random delay of 0.5 to 2.5 seconds.
                Invoke("DelayHoldSound", Random.Range(0.5f, 2.5f));
            }

            // waitInc counts follow frames, so the first five frames never count as arrival, even
            // if remainingDistance already reads 1 or less.
            waitInc++;

            if (agent.enabled)
            {
                agent.enabled = true;
                if (enemyType.isScientist)
                {
                    anim.SetFloat("isSkeleton", 1);
                }
                anim.SetFloat("Translate", 1);
            }

            if (agent.enabled)
            {
                agent.destination = target.position;

                if (agent.remainingDistance <= 1f && waitInc > 5)
                {
                    // supermoveintroduction waits for this count to reach its total of live
                    // tutorial enemies.
                    Constants.superMoveEnemyCount++;
                    anim.SetFloat("Translate", 0);

                    startFollow = false;

                    followComplete = true;

                    gameObject.GetComponent<EnemyPetrol>().shouldStop = true;

                    agent.enabled = false;

                    agent.enabled = true;
                }
            }

        }
        else if (followComplete && alive)
        {
            gameObject.GetComponent<EnemyPetrol>().movementSpeed = 0f;

            anim.SetFloat("Translate", 0);

            this.enabled = false;
        }

    }

    public void Delay()
    {
    }

    public void GoToPreviousPosition()
    {
    }
}
