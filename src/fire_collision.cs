using UnityEngine;

/// <summary>
/// A fire on the floor: burns the player for set_damage on contact, and dies down by
/// emmision_decrease_rate particles a second until it is out and harmless.
/// </summary>
public class fire_collision : MonoBehaviour {

	public float emmision_decrease_rate;
	public float set_damage;

	ParticleSystem flames;

	void Start () {
		flames = GetComponent<ParticleSystem>();
	}

	void Update () {
		flames.emissionRate = Mathf.Max(0f, flames.emissionRate - emmision_decrease_rate * Time.deltaTime);
		if (flames.emissionRate == 0f) {
			flames.Stop();
		}
	}

	void OnTriggerEnter (Collider other) {
		if (flames.emissionRate > 0f && other.CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			other.GetComponent<HealthController>().getHitWithDamage(set_damage, 0, false);
		}
	}
}
