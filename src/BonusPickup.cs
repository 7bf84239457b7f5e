/*
 * Handles the player side of pickups. Touching a trigger that carries a Bonus runs giveCash, which
 * plays a sound, pulses the cash panel, sends the cash value to the HUD and refills health from
 * the object's FruitEnergy value. A floating "+" text shows the amount and is tweened toward
 * energyTarget, and iTween calls HideCashTextStopTweet to reset it when the tween ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BonusPickup : MonoBehaviour
{
    public AudioClip CollectSound;
    public HealthController playerHealth;
    public Image healthBar;
    public Text energyAdded;

    public GameObject energyTarget;
    public float upTime = 60f;
    public HudScript hud;
    public GameObject cashPanel;
    private bool energyTextFlying;

    private float heightOff;
    private float widthOff;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The object must carry a FruitEnergy component. Health gains the energy value and the bar
    /// gains a hundredth of it, both clamped: energyValue 20 at health 90 gives 110, clamped to
    /// 100, and a fill of 0.9 + 0.2 is clamped to 1.
    /// </summary>
    public void RefillEnergy(GameObject meat)
    {
        float toAdd = meat.GetComponent<FruitEnergy>().energyValue;
        playerHealth.health += toAdd;
        healthBar.fillAmount += toAdd / 100;

        if (playerHealth.health > 100)
        {
            playerHealth.health = 100;
        }

        if (healthBar.fillAmount > 1)
        {
            healthBar.fillAmount = 1;
        }
    }
    /// <summary>
    /// Grows the panel by 0.2 on each axis for 0.1 seconds and shrinks it back, then forces scale 1
    /// so overlapping pulses still end at normal size.
    /// </summary>
    IEnumerator CashPanelScaleUpDown()
    {
        Vector3 tempScale = cashPanel.gameObject.transform.localScale;
        tempScale.x += .2f;
        tempScale.y += .2f;
        tempScale.z += .2f;
        cashPanel.gameObject.transform.localScale = tempScale;
        yield return new WaitForSeconds(.1f);
        tempScale.x -= .2f;
        tempScale.y -= .2f;
        tempScale.z -= .2f;
        cashPanel.gameObject.transform.localScale = tempScale;
        yield return new WaitForSeconds(.1f);

        tempScale.x = 1;
        tempScale.y = 1;
        tempScale.z = 1;
        cashPanel.gameObject.transform.localScale = tempScale;
    }


    public void giveCash(GameObject hit, int val = 0, bool isValueFromCoin = true)
    {
        playSound(CollectSound);
        StartCoroutine(CashPanelScaleUpDown());

        if (isValueFromCoin)
        {
            // On the coin path the Bonus reports its own value to the HUD through giveBonus. Its
            // Destroy only takes effect at frame end, so its value can still be read here.
            hit.transform.SendMessage("giveBonus", SendMessageOptions.DontRequireReceiver);
            val = hit.transform.GetComponent<Bonus>().value;
        }
        else
        {
            hud.onCashPicked(val);
        }
        RefillEnergy(hit.gameObject);
        // While an earlier text is still visible, a new pickup neither restarts nor updates it.
        if (!energyAdded.gameObject.activeSelf)
        {
            energyAdded.gameObject.SetActive(true);
            energyAdded.text = val.ToString() + " +";
            iTween.MoveTo(energyAdded.gameObject, iTween.Hash("position", energyTarget.transform.localPosition, "time", upTime, "oncomplete", "HideCashTextStopTweet"
                    , "oncompletetarget", gameObject));
        }
    }
    /// <summary>
    /// iTween calls this when the tween completes; it puts the text back at its start spot, hidden,
    /// for the next pickup.
    /// </summary>
    void HideCashTextStopTweet()
    {
        iTween.Stop(energyAdded.gameObject);
        energyAdded.gameObject.SetActive(false);
        energyAdded.gameObject.transform.localPosition = new Vector3(0, -36.8f, 0);
        energyAdded.gameObject.SetActive(false);
        energyTextFlying = false;
         
    }
    void FixedUpdate()
    {
        if (energyTextFlying)
        {
            Vector3 energyTextTarget = energyTarget.transform.position + new Vector3(10f, 12, 5);
            heightOff = 0.66f * Screen.height;
            widthOff = 0.66f * Screen.width;

            Vector3 pos = Camera.main.ScreenToWorldPoint(energyTextTarget);
            Vector3 TransformedPos = pos + new Vector3(heightOff, widthOff, 0);
            energyAdded.transform.position = Vector3.MoveTowards(energyAdded.transform.position, TransformedPos, upTime);
        }
    }
    void OnTriggerEnter(Collider hit)
    {
        if (hit.transform.GetComponent<Bonus>() != null)
        {
            giveCash(hit.gameObject, 0, true);
        }
    }

    void HideCashText()
    {

        iTween.Stop(energyAdded.gameObject);
        energyAdded.gameObject.transform.localPosition = new Vector3(0, -273, 0);
        energyAdded.gameObject.SetActive(false);
        energyTextFlying = false;
    }

    /// <summary>
    /// Needs an AudioSource on this object; a null clip is skipped.
    /// </summary>
    private void playSound(AudioClip sound)
    {
        if (sound != null)
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }
}
