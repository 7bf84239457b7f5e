/*
 * Bribes an enemy with the player's cash from a shout button. Start pulses the shout sprite in a
 * loop. OnShoutPressed, given enough cash, sends the first enemy-tagged object found to Position
 * with its patrol and AI turned off. With too little cash it shows BribeText for two seconds
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class shoutScript : MonoBehaviour
{

    public Transform Position;
    public GameObject BribedSoldier;
    public GameObject ShoutSprite;
    public int BribeMoney = 50;
    public GameObject BribeText;
    // Use this for initialization
    void Start()
    {
        iTween.ScaleTo(ShoutSprite, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.5f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong));

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnShoutPressed()
    {

        // With the default BribeMoney of 50, a balance of 50 is enough, while 49 shows the
        // message.
        if (PreferenceManager.getPlayerCash() >= BribeMoney)
        {
            // This button hides itself before the enemy is sought; the cash is spent only on an
            // enemy found.
            gameObject.SetActive(false);

            BribedSoldier = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY);

            if (BribedSoldier != null)
            {
                BribedSoldier.GetComponent<EnemyPetrol>().enabled = false;
                // MoveToIdlePosition replaces the patrol, and the agent's destination is set to
                // Position before the AI is switched off.
                BribedSoldier.GetComponent<MoveToIdlePosition>().enabled = true;

                BribedSoldier.GetComponent<NavMeshAgent>().destination = Position.position;

                BribedSoldier.GetComponent<AIController>().enabled = false;

                BribedSoldier.GetComponent<Animator>().SetFloat("Translate", 0.01f);

                // The cash is read again here, so the balance saved is the current one minus
                // BribeMoney.
                PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash() - BribeMoney);
            }
        }
        else
        {

            BribeText.SetActive(true);
            Invoke("DisableText", 2f);


        }
    }

    public void DisableText()
    {

        BribeText.SetActive(false); 

    }



}
