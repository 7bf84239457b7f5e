/*
 * Enemy gun that damages the player when GenericMovementScript raises its start-firing event.
 * Helicopters fire until the player dies. Planes fire a machine-gun burst limited by planeMgShots,
 * or fire like a helicopter during a rotate movement. Each machine-gun shot shows a shrinking
 * muzzle flash, plays a sound, deals damage and waits fireRate seconds. The handler is subscribed
 * only while the component is enabled, and stopFire stops the coroutines by name for the cannon's
 * type.
 */
using UnityEngine;
using System.Collections;

public class GenericCannonScript : MonoBehaviour {
	public enum GunType{MachineGun, Rocket};
	public enum PlaneType{Helicopter, JetPlane};

	public PlaneType EnemyType;
	public GunType Gun;	
	public Transform fireTransform;
	public GameObject Muzzle;
	[Range(1,20)]
	public int damage;
	[Range(0.1f,2)]
	public float fireRate;
	public int planeMgShots;
	public AudioSource fireSound;
	private PlayerScript_old player;
	private int gunId;
	private Vector3 MuzzleScale;
	private int startShots;
	void Awake(){
		player = Methods.getPlayer().GetComponent<PlayerScript_old>();
		MuzzleScale = Muzzle.transform.localScale;
		// The shot count set on the cannon is kept once, so resetCannon restores it even after the
		// cannon was disabled and enabled again.
		startShots=planeMgShots;
	}

	public void resetCannon(){
		planeMgShots=startShots;
	}
	void OnEnable(){
		GenericMovementScript.OnStartFiring += HandleOnStartFiring;
	}

	void OnDisable(){
		GenericMovementScript.OnStartFiring -= HandleOnStartFiring;
	}

	/// <summary>
	/// The enemy type picks the routine; the movement type matters only for planes.
	/// </summary>
	void HandleOnStartFiring (GenericMovementScript.MovementType movementType)
	{
		if (EnemyType == PlaneType.Helicopter) {
			hcFire ();
		} else {
			planeFire (movementType);
		}
	}

	/// <summary>
	/// The stored scale is restored first because the previous tween leaves the muzzle at zero; the
	/// flash then shrinks over 0.1 seconds and is hidden.
	/// </summary>
	void animateMuzzle(){
		Muzzle.SetActive(true);
		Muzzle.transform.localScale = MuzzleScale;
		LeanTween.scale(Muzzle,Vector3.zero,0.1f).setOnComplete(onMuzzleComplete);
	}
	void onMuzzleComplete(){
		Muzzle.SetActive(false);
	}

	IEnumerator hcMgRoutine(){
		while (!player.isPlayerDead ()) {
			animateMuzzle();

			Methods.playSound (fireSound);
			player.setDamage (damage);
			yield return new WaitForSeconds (fireRate);
		}
	}
	IEnumerator hcRocketRoutine(){
		while (!player.isPlayerDead ()) {
			yield return new WaitForSeconds (fireRate);
		}
	}

	void planeRocketRoutine(){
	}

	IEnumerator planeMgRoutine(){
		// Uses up the shot budget, e.g. 3 shots at fireRate 0.5 deal damage at 0, 0.5 and 1
		// second. A later call continues from whatever is left unless resetCannon restores the
		// count.
		while (planeMgShots!=0) {
			planeMgShots--;
			animateMuzzle();
			Methods.playSound ( fireSound);

			player.setDamage (damage);
			yield return new WaitForSeconds (fireRate);
		}
	
	}

	public void hcFire(){
		switch (Gun) {
		case GunType.MachineGun:
			// Coroutines are started by string name so that stopFire can stop them by the same
			// name.
			StartCoroutine("hcMgRoutine");
			break;
		case GunType.Rocket:
			StartCoroutine("hcRocketRoutine");
			break;

		default:
			break;
		}
	}

	public void planeFire(GenericMovementScript.MovementType mType){
		// The rotate movement uses the unlimited helicopter routine, which is why stopFire also
		// stops hcMgRoutine for planes.
		if(mType==GenericMovementScript.MovementType.PlaneRotate){
			StartCoroutine("hcMgRoutine");
			return;
		}
		switch (Gun) {
		case GunType.MachineGun:
			StartCoroutine("planeMgRoutine");
			break;
		case GunType.Rocket:
			planeRocketRoutine();
			break;

		default:
			break;
		}
	}

	public void stopFire(){
		if (EnemyType ==PlaneType.Helicopter) {
			StopCoroutine("hcMgRoutine");
			StopCoroutine("hcRocketRoutine");		
		} else {
			StopCoroutine("planeMgRoutine");
			StopCoroutine("hcMgRoutine");
		}
	}


}
