/*
 * Moves a NavMeshAgent through a list of waypoint transforms. Two seconds after Start the agent is
 * fetched and sent to its first point. Meanwhile a coroutine polls once a second, and when the
 * agent is within 1 unit of its target it runs turn, which waits turningStay seconds and then
 * sends the agent on. Non-civilians loop through the points in order, civilians jump to a random
 * different one, and trigger callbacks set or clear CollideToPlayer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPetrol : MonoBehaviour
{

    public bool superMoveStop;
    public bool shouldStop;
    public bool is_civilian;
    public float turningStay;
    public Transform[] points;
    public float movementSpeed = 0.6f;
    private int destPoint;
    private NavMeshAgent agent;
    /// <summary>
    /// Static, so it is shared by every instance of this script.
    /// </summary>
    static bool is_reached_at_destination = false;

    bool canTurn = true;
    private bool EscortingEnemies;
    public bool CollideToPlayer;

    void Start()
    {
       
        // Until this runs, agent is null, so the polling loop does nothing for the first two
        // seconds.
        Invoke("startPetrolling", 2);
        EscortingEnemies = points.Length == 1;
        StartCoroutine(UpdatePetrol());
        TGBTapdaqHandler.Instance.setSceneLoaded();
    }

    void startPetrolling() {
        agent = GetComponent<NavMeshAgent>();

        if (agent != null)
        {
            agent.enabled = true;
            GotoNextPoint();
        }

    }



    /// <summary>
    /// Sets the agent's destination to points[destPoint] and then advances destPoint, so afterwards
    /// it holds the next target. With three points and destPoint 0, the agent heads to point 0 and
    /// destPoint becomes 1; from 2 it wraps back to 0.
    /// </summary>
    void GotoNextPoint()
    {
        if (points.Length == 0 || shouldStop || !enabled)
        {
            return;
        }

        if (agent != null)
        {
            agent.destination = points[destPoint].position;
        }

        if (is_civilian)
        {
            int previous = destPoint;

            // Redraws until a different index comes up; with one point the loop is skipped.
            while (previous == destPoint && points.Length > 1)
            {
                destPoint = (Random.Range(0, points.Length));
            }

            return;
        }


        destPoint = (destPoint + 1) % points.Length;

    }


    IEnumerator UpdatePetrol() {
       
        while (!superMoveStop)
        {
            // canTurn is false while a turn is running, so a stop seen on a later one-second poll
            // cannot start a second turn.
            if (((points.Length > 0) && canTurn && agent) && (agent != null) && (agent.enabled == true) && (agent.remainingDistance < 1f))
            {
                StartCoroutine(turn());
                   
            }

            yield return new WaitForSeconds(1f);
        }

        // superMoveStop is checked only between the one-second waits, so setting it can take up to
        // a second to end the polling.
        yield return null;
    }


    void Update()
    {
        if (agent != null) agent.speed = movementSpeed;
    }


    IEnumerator turn() {

        if (EscortingEnemies)
        {
            canTurn = false;

            // Yielding false only waits one frame, after which the normal turn below still runs.
            yield return false;
        }

        canTurn = false;

        yield return new WaitForSeconds(turningStay);

        GotoNextPoint();

        // canTurn stays false for 0.1 s after the new destination is set.
        yield return new WaitForSeconds(0.1f);
       
        canTurn = true;

    }

    public void CallOnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !is_civilian)
        {
            Collider[] components = this.gameObject.GetComponents<Collider>();
            foreach (Collider component in components)
            {
                if (component.isTrigger) { }
            }

            CollideToPlayer = true;
        }

    }
    void OnTriggerEnter(Collider other)
    {
    }

    IEnumerable RemainInSight()
    {
        while (true)
        {
            CollideToPlayer = true;

            yield return new WaitForEndOfFrame();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && is_civilian)
        {
            CollideToPlayer = false;
        }
    }



    void special_Case() {

        if (is_reached_at_destination == false) {

            if (GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled == 100)
            {
                is_reached_at_destination = true;
                GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled = 0;
               
            }
        }
    }




}
