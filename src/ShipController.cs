using UnityEngine;

/// <summary>
/// A tank-like vehicle for DoubleJoyStickController and KeyBoardController: the move calls set the
/// drive and steering that Update applies until setIdle; each turret call turns the turret one
/// frame's worth; fireRocket launches a rocket from the turret.
/// </summary>
public class ShipController : MonoBehaviour {

	public Transform turret;
	public Rigidbody rocket;
	public float speed = 5f, turnSpeed = 60f, turretSpeed = 60f, rocketSpeed = 30f;
	float drive, steer;

	public void moveForward () { drive = 1f; }
	public void moveBackward () { drive = -1f; }
	public void moveRight () { steer = 1f; }
	public void moveLeft () { steer = -1f; }
	public void setIdle () { drive = 0f; steer = 0f; }
	public void turnTurretRight () { turret.Rotate(0f, turretSpeed * Time.deltaTime, 0f); }
	public void turnTurretLeft () { turret.Rotate(0f, -turretSpeed * Time.deltaTime, 0f); }

	public void fireRocket () {
		Rigidbody shot = Instantiate(rocket, turret.position, turret.rotation);
		shot.velocity = turret.forward * rocketSpeed;
	}

	void Update () {
		transform.Rotate(0f, steer * turnSpeed * Time.deltaTime, 0f);
		transform.position += transform.forward * drive * speed * Time.deltaTime;
	}
}
