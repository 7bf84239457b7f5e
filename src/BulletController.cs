/*
 * Damages whatever a projectile first collides with and then removes the projectile. Enemies and
 * the player take damage, play a hit reaction and spawn a blood splat. Civilians take damage
 * through a separate call, but only if they have a health component. Walls and doors sometimes get
 * an impact effect. A timed call in Start destroys the bullet after one second if it hits nothing.
 */
using UnityEngine;

public class BulletController : MonoBehaviour {

	public float damage = 3f;
	public bool IsBullet;
	public GameObject body;
	public GameObject explosionParticle;
	public float timeOut = 5f;

	// Use this for initialization
	void Start () {
		Invoke("DestroyBullet", 1f);
	}

	void OnCollisionEnter(Collision target)
	{
		ContactPoint contact = target.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);

		// Unity defers Destroy to the end of the frame, so transform.position below still gives
		// the bullet's position at impact.
		Destroy (this.gameObject);

		if (target.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY) || target.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			// Unlike the civilian branch, there is no null check here, so objects with these tags
			// must carry a HealthController and an Animator.
			target.gameObject.GetComponent<HealthController>().getHitWithDamage(damage,1,true);

			target.gameObject.GetComponent<Animator>().SetTrigger("hitReaction");
			Instantiate(Resources.Load("BloodSplat"), transform.position, Quaternion.identity);
		}

		else if (target.gameObject.CompareTag(Constants.TANK3D_TAG_CIVILIAN)) {

			HealthController health = target.gameObject.GetComponent<HealthController>();
			if (health != null) {
				health.getHitWithDamageCivilians(damage,1,true);
			}
		}

		if (target.gameObject.tag.Equals("Wall") || target.gameObject.tag.Equals("door"))
		{
			// On ints, Range(0,30) returns 0 to 29, so the check passes for 15 of 30 values and
			// about half of wall and door hits spawn an impact.
			if(Random.Range(0,30)<15)
				Instantiate(Resources.Load("BulletImpact"), transform.position, transform.rotation);
		}


	}

	void KillObject() 
	{
		ParticleEmitter emitter = gameObject.GetComponentInChildren<ParticleEmitter>();
		if (emitter != null)
		{ 
			emitter.emit = false; 
		}
		ParticleAnimator anim = gameObject.GetComponentInChildren<ParticleAnimator>();
		if (anim != null) {
			anim.autodestruct = true; 
		}
		transform.DetachChildren(); 
		Destroy(gameObject); 
	}

	void DestroyBullet()
	{  
		Destroy(this.gameObject); }



}
