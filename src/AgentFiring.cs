/*
 * Handles weapon pickups when the player touches trigger objects. A "gun" pickup only counts in
 * the level equal to Constants.superMoveTutorial, and only once: it sets global flags and starts
 * the pick-up animation, and one second later EnableGun arms the player. "fireThrow" and
 * "waterGun" pickups work in any level and switch the firing mode through SwitchFiring.
 */
using UnityEngine;

public class AgentFiring : MonoBehaviour {
	public GameObject firingJoyStick;

	public GameObject gun;

	private bool alreadyHasGun;

	public AudioSource gunLoadSound;
	public GameObject switchGunButton;
	public GameObject HolyEffect;
	public AudioSource jailBreakSiren;


	// Use this for initialization
	void Start () {
		
		
	}

	// Update is called once per frame
	void Update () {


	}
		
	/// <summary>
	/// Collider of the most recent pickup; EnableGun reads it, so it must be assigned before
	/// EnableGun is invoked.
	/// </summary>
	Collider gunModel;

	public void EnableGun ()

	{
		gunLoadSound.Play ();
		gun.SetActive (true);
		// Destroy takes effect at the end of the frame, so the next line can still read the
		// pickup's position and spawn the effect 0.5 units above it.
		Destroy (gunModel.gameObject);
			
		Instantiate (HolyEffect, new Vector3(gunModel.transform.position.x, gunModel.transform.position.y + 0.5f, gunModel.transform.position.z), Quaternion.identity);
	}

	public void DisableGun ()
	{
		gun.SetActive (false);
	}

	void OnTriggerEnter(Collider col)
	{	

		if (Constants.Selected_Level == Constants.superMoveTutorial) {

			if (col.gameObject.tag == "gun" && !alreadyHasGun) {

				Constants.gunEquiped = true;
				alreadyHasGun = true;
				Constants.playerHasGun = true;
				gunModel = col;
				// Turning off the box collider stops further trigger calls from this pickup before
				// it is destroyed.
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				GetComponent<Animator> ().SetBool ("pickgun", true);
				// Delay clears "pickgun" after 0.4 s, and EnableGun runs after 1.0 s.
				Invoke ("Delay", .4f);
				Invoke ("EnableGun", 1.0f);

				Controller3DExample controller = this.gameObject.GetComponent<Controller3DExample> ();
				if (controller && !controller.hasFireThrower) {
					controller.hasFireThrower = false;
				}


				Constants.pickGun = Constants.pickGun + 1; 
			}
		} 
		if (col.gameObject.tag == "fireThrow") {
			tutorialScripts.playerHasFlameThrower = true;

			Controller3DExample controller = this.gameObject.GetComponent<Controller3DExample> ();
			// Fire and water pickups share hasFireThrower, so after either one is taken, later
			// fire or water pickups are ignored.
			if (controller && !controller.hasFireThrower) {
				GetComponent<SwitchFiring> ().SwitchGun ();
				controller.hasFireThrower = true;

				gunModel = col;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				GetComponent<Animator> ().SetBool ("pickgun", true);
				Invoke ("Delay", .4f);
				Instantiate (HolyEffect, new Vector3 (col.transform.position.x, col.transform.position.y + 0.5f, col.transform.position.z), Quaternion.identity);
				Destroy (col.gameObject, 0.4f);

				switchGunButton.SetActive (true);
				firingJoyStick.SetActive (true);

			}
		
		}
		if (col.gameObject.tag == "waterGun") {

			tutorialScripts.playerHasFlameThrower = true;

			Controller3DExample controller = this.gameObject.GetComponent<Controller3DExample> ();
			if (controller && !controller.hasFireThrower) {
				GetComponent<SwitchFiring> ().SwitchGun ();
				controller.hasFireThrower = true;

				gunModel = col;
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				GetComponent<Animator> ().SetBool ("pickgun", true);
				Invoke ("Delay", .4f);
				Instantiate (HolyEffect, new Vector3(col.transform.position.x, col.transform.position.y + 0.5f, col.transform.position.z), Quaternion.identity);
				Destroy (col.gameObject, 0.4f);

				switchGunButton.SetActive (true);

			}
		}
	}

	void Delay()
	{
		// Resets the flag so the pick-up animation does not keep replaying.
		GetComponent<Animator> ().SetBool ("pickgun", false);

	}

}
