/*
 * Rate-limited gun. Each fireBullets call either fires or adds Time.deltaTime to gunReload, so the
 * timer only advances if the caller keeps calling every frame. A shot spawns a ConstantForce
 * projectile aimed along the gun's yaw and ejects a shell upward. It can also push this gun's
 * damage onto the bullet.
 */
using UnityEngine;

public class FireController : MonoBehaviour {

	public GameObject smoke;
	public ConstantForce rocketConstant;
	public GameObject ignoreCollision;//at the moment the code does nothing because we are using unityphysics 
	public GameObject shell;
	public GameObject shellPos;
	public float bulletSpeed;
	public float damage;
	public float ammoCount;
	private ConstantForce bulletInstance;
	private BulletController bullet;
	public bool OverrideDamage;
    private float gunReload = 0f;
	public float gunFireRate = 0.07f; 
	public AudioSource firingSound; 
	// Use this for initialization
	void Start () {
	
	}
	public void Delay()
	{
				Constants.isGunStraight=true;
	}

	public void GunStraight()
	{

		Constants.isGunStraight=true;
	}
	
	public void fireBullets () 
	{
		// A firing call adds no time. At 60 fps with gunFireRate 0.07, five calls bring gunReload
		// to about 0.083, so the sixth call fires.
		if(gunReload > gunFireRate)
		{
			firingSound.mute = false;
			
			bulletInstance = (ConstantForce)Instantiate(rocketConstant, this.transform.position, this.transform.rotation);

			bulletInstance.relativeForce = new Vector3(0,0,bulletSpeed);
			// Converts yaw from degrees to radians using 3.14 for pi. At yaw 90 the velocity is
			// about (bulletSpeed, 0, 0). Pitch is ignored, so the shot stays flat.
			float directionX = Mathf.Sin((this.transform.rotation.eulerAngles.y * 3.14f) / 180);
			float directionZ = Mathf.Cos((this.transform.rotation.eulerAngles.y * 3.14f) / 180);
			bulletInstance.GetComponent<Rigidbody>().velocity = new Vector3(directionX * bulletSpeed, 0, directionZ * bulletSpeed);

			GameObject shellInstance = Instantiate( shell, shellPos.transform.position, shellPos.transform.localRotation) as GameObject;  
			shellInstance.GetComponent<Rigidbody>().AddForce(Vector3.up * 80f);

			bullet = bulletInstance.gameObject.GetComponent<BulletController>(); 
			// With OverrideDamage on, this gun's value replaces the prefab's damage.
			if(OverrideDamage)
			{
				bullet.damage = this.damage;
			}
			gunReload = 0f;
		}
		else
		{
			gunReload += Time.deltaTime;
		}
	}
}
