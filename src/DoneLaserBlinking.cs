/*
 * Blinks a laser by switching its renderer and collider together on a timer. LateUpdate adds up
 * frame time and calls SwitchBeam once the beam has been on for onTime or off for offTime. On the
 * must-die level, if that stage is not yet recorded, Start also runs a coroutine that checks the
 * player's distance every frame. With the laser tutorial flag at 0 and the player within 2 units,
 * the beam is held on and blinking stops. With the flag at 1 and the player within 3 units, the
 * stage is recorded and the laser is deactivated.
 */
using UnityEngine;
using System.Collections;

public class DoneLaserBlinking : MonoBehaviour
{
    public float onTime;
    public float offTime;

    private float timer;
    private GameObject player;
    private float playerDistance;
    private bool isActiveFire = false;
    GameObject[] forceFailFlameChild;

    private IEnumerator MustDieLevel()
    {
        bool loop = true;
        while (loop)
        {
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            }
            playerDistance = Vector3.Distance(player.transform.position, this.transform.position);
            if (Constants.playerDieFromLaserFirstTimeTutorial == 0 && playerDistance < 2f)
            {
                onTime = 0;
                offTime = 0;
                loop = false;
                // Disabling this component stops LateUpdate, so the beam stays in the state set
                // next. The coroutine itself keeps running on a disabled component, but loop is
                // now false, so it ends after its yields.
                GetComponent<DoneLaserBlinking>().enabled = false;
                // The beam is shown with its collider on.
                GetComponent<Renderer>().enabled = true;
                GetComponent<Collider>().enabled = true;
                yield return null;
            }
            else if (Constants.playerDieFromLaserFirstTimeTutorial == 1 && playerDistance < 3f)
            {
                PreferenceManager.setMustDie();
                // Deactivating the object also stops this coroutine and the blinking.
                this.gameObject.SetActive(false);
            }
            yield return new WaitForEndOfFrame();
        }
    }
    void Start()
    {
        if (Constants.Selected_Level == Constants.MustDieLevel && PreferenceManager.getMustDie() != 1)
        {
            StartCoroutine(MustDieLevel());
        }
    }

    void LateUpdate()
    {
        timer += Time.deltaTime;
        if (GetComponent<Renderer>().enabled)
        {
            if (timer >= onTime)
            {
                SwitchBeam();
            }
        }
        // Both checks run in the same frame. After the first switch the timer is 0, so the second
        // check only fires as well if its time is zero.
        if (!GetComponent<Renderer>().enabled)
        {
            if (timer >= offTime)
            {
                SwitchBeam();
            }
        }
    }

    void SwitchBeam()
    {
        timer = 0;
        GetComponent<Renderer>().enabled = !GetComponent<Renderer>().enabled;
        // isActiveFire is read from the collider before it flips, so it holds the collider's new
        // state.
        isActiveFire = !GetComponent<Collider>().enabled;
        GetComponent<Collider>().enabled = !GetComponent<Collider>().enabled;
    }
}
