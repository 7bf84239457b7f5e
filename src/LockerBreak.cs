/*
 * Breakable lock: each hammer or rod collision plays a hit sound and lowers a strength that starts
 * at 5. The first collision after strength reaches 0 plays a break sound, spawns an active copy of
 * the gems object beside the lock and disables this script.
 */
using UnityEngine;

public class LockerBreak : MonoBehaviour
{
    AudioSource lock_break_sound;
    AudioSource lock_break_sound2;

    GameObject Effect;
    float Locker_Strenght = 5f;
    public GameObject gems;
    public bool firsttime;
    public HintsSerialActivation hint_activation;

    // Use this for initialization
    void Start()
    {

        // The object tagged LockBreakSound must carry at least two AudioSources: the first is the
        // hit sound, the second the break sound.
        lock_break_sound = GameObject.FindGameObjectWithTag("LockBreakSound").GetComponents<AudioSource>()[0];
        lock_break_sound2 = GameObject.FindGameObjectWithTag("LockBreakSound").GetComponents<AudioSource>()[1];

        this.gameObject.GetComponent<Rigidbody>().inertiaTensor = new Vector3(1, 1, 1);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

    }


    void OnCollisionEnter(Collision col)
    {
        // The check runs before the decrement, so the fifth hit leaves strength at 0 and the break
        // happens on the sixth collision, with any collider.
        if (Locker_Strenght == 0f)
        {
            lock_break_sound2.Play();
            GameObject gems_reward = Instantiate(gems);
            // Gems appear 0.3 units along negative world X from the lock.
            gems_reward.transform.position = this.transform.position + new Vector3(-0.3f, 0, 0);
            gems_reward.SetActive(true);
            this.gameObject.GetComponent<LockerBreak>().enabled = false;
            // Collisions still reach a disabled script, so the spent lock is marked broken.
            Locker_Strenght = -1f;

            if (hint_activation != null)
            {
            }

        }


        if (col.collider.gameObject.tag == Constants.TANK3D_TAG_HAMMER || col.collider.gameObject.tag == Constants.TANK3D_TAG_ROD)
        {
            if (lock_break_sound != null)
            {
                lock_break_sound.Play();

            }
            Locker_Strenght--;
        }
    }





}
