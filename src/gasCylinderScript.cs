/*
 * Runs a gas cylinder countdown. UseCylinder hides the cylinder icon, shows the time panel, drops
 * a cylinder just above the player and starts StartTimer. The timer shows Timer and counts it down
 * once per second with a tick sound. It then hits every enemy-tagged object with 100 damage, hides
 * the panel and the dropped cylinder, and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class gasCylinderScript : MonoBehaviour {
 public GameObject CylinderSprite ,timePanel, GasCylinder, Player;
 public AudioClip ClockTick;
GameObject droppedCylinder;
public TextMesh Remtime;
public int Timer =10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

void UseCylinder()
    { 
		CylinderSprite.SetActive(false);
		timePanel.SetActive(true);
		StartCoroutine(StartTimer());
		droppedCylinder = (GameObject)Instantiate(GasCylinder, 
		new Vector3(Player.transform.position.x,Player.transform.position.y + 0.2f, Player.transform.position.z),Quaternion.identity);
    }

public IEnumerator StartTimer()
    {
		// With Timer at 10, the loop shows 10 down to 0: eleven ticks, about eleven seconds.
		while(this.Timer>=0)
		{
			Remtime.text=Timer.ToString();
			this.Timer--;
			playSound(ClockTick);
			yield return new WaitForSeconds(1f);	
		}
		KillAllEnimies();
		timePanel.SetActive(false);
		droppedCylinder.SetActive(false);
		this.gameObject.SetActive(false);
	}
	private void playSound(AudioClip sound)
    {
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }
	void ShowLaserFences()
    {
       GameObject[] Laserfences = GameObject.FindGameObjectsWithTag("LaserFence");
        foreach(GameObject fence in Laserfences)
        {
            // Only fences within 10 units of the player are made visible.
            if(Vector3.Distance(Player.transform.position,fence.transform.position) < 10f)
            {
                fence.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }
	 void KillAllEnimies()
    {
       GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject enemy in enemies)
        {
                  enemy.GetComponent<HealthController>().getHitWithDamage(100f,1,true);
        }
    }
}
