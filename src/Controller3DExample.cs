using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's controller: walks the CharacterController by the stick (the Horizontal and
/// Vertical axes) relative to the camera, jumps, climbs while hanging on a ladder or pipe, and
/// climbs over once a hand reaches the top (Constants.isWallClimbing). While the firing joystick
/// is shown and pushed (the "Fire1" button), it fires the gun, or the flame thrower once picked up.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class Controller3DExample : MonoBehaviour {

	public float movementSpeed = 4f;
	public float sneakSpeed = 2f;
	public float jumpSpeed = 6f;
	public float gravity = 20f;
	public float climbSpeed = 1.5f;
	// Where climbing over a top takes the player, in its own space: up and a step forward.
	public Vector3 climbOverMove = new Vector3(0f, 1.5f, 0.6f);
	public float danceTime = 3f;

	public Animator playerAnim;
	public GameObject gun, Torch;
	public GameObject sinktohide;
	// JamJoystick blocks walking only; DisableControls blocks walking and jumping.
	public bool JamJoystick;
	public bool ifSneakMode, hasFireThrower, isDead, is_sink_in_hand;
	public float freezeDistance;
	public float flameRange = 3f, flameDamage = 25f, flameInterval = 0.25f;

	CharacterController character;
	StickManEscape escape;
	float nextFlame;
	float verticalSpeed;
	bool controlsEnabled = true;

	void Awake () {
		character = GetComponent<CharacterController>();
		if (playerAnim == null) {
			playerAnim = GetComponent<Animator>();
		}
	}

	void Start () {
		escape = GetComponent<StickManEscape>();
	}

	void Update () {
		if (Constants.isWallClimbing) {
			ClimbOver();
		}
		if (!isDead && escape.firingJoystick.activeInHierarchy && Input.GetButton("Fire1")) {
			Fire();
		}
		float h = 0f, v = 0f;
		if (controlsEnabled && !JamJoystick && !isDead) {
			h = Input.GetAxis("Horizontal");
			v = Input.GetAxis("Vertical");
		}
		if (Constants.isHangingWithObject) {
			Constants.canMoveUp = v > 0f;
			Constants.isClimbingDown = v < 0f;
			playerAnim.SetFloat("MoveWithLadder", v);
			playerAnim.SetFloat("MoveWithPipes", v);
			character.Move(Vector3.up * v * climbSpeed * Time.deltaTime);
			return;
		}

		Vector3 move = new Vector3(h, 0f, v);
		if (Camera.main != null) {
			move = Quaternion.Euler(0f, Camera.main.transform.eulerAngles.y, 0f) * move;
		}
		if (move.magnitude > 1f) {
			move.Normalize();
		}
		if (move != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(move);
		}
		float speed = ifSneakMode ? sneakSpeed : movementSpeed;
		playerAnim.SetFloat("Translate", move.magnitude * speed);

		if (character.isGrounded && verticalSpeed < 0f) {
			verticalSpeed = 0f;
		}
		if (Input.GetKeyDown(KeyCode.Space)) {
			Jump();
		}
		verticalSpeed -= gravity * Time.deltaTime;
		character.Move((move * speed + Vector3.up * verticalSpeed) * Time.deltaTime);
	}

	// The jump button.
	public void Jump () {
		if (controlsEnabled && !isDead && character.isGrounded && !Constants.isHangingWithObject) {
			verticalSpeed = jumpSpeed;
			playerAnim.SetTrigger("Jump");
		}
	}

	// The gun's bullets hurt what they hit; the flame thrower burns the enemies close in front.
	void Fire () {
		if (!hasFireThrower) {
			gun.GetComponent<FireController>().fireBullets();
		} else if (Time.time >= nextFlame) {
			nextFlame = Time.time + flameInterval;
			foreach (HealthController enemy in EnemiesWithin(flameRange)) {
				if (Vector3.Dot(enemy.transform.position - transform.position, transform.forward) > 0f) {
					enemy.getHitWithDamage(flameDamage, 1, true);
				}
			}
		}
	}

	// The super move button: the enemies within freezeDistance freeze.
	public void SuperMove () {
		Constants.isSuperPressedBtn = true;
		foreach (HealthController enemy in EnemiesWithin(freezeDistance)) {
			enemy.GetComponent<AIController>().freeze();
		}
	}

	// The living enemies within range of the player.
	public List<HealthController> EnemiesWithin (float range) {
		List<HealthController> near = new List<HealthController>();
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) {
			HealthController health = enemy.GetComponent<HealthController>();
			if (health.health > 0 && Vector3.Distance(enemy.transform.position, transform.position) <= range) {
				near.Add(health);
			}
		}
		return near;
	}

	void ClimbOver () {
		Constants.isWallClimbing = false;
		Constants.isHangingWithObject = false;
		Constants.canMoveUp = false;
		playerAnim.SetBool("climbWall", false);
		playerAnim.SetBool("ClimbOnLadderEnd", false);
		playerAnim.SetBool("ClimbLadder", false);
		playerAnim.SetBool("ClimbPipe", false);
		transform.position += transform.rotation * climbOverMove;
		verticalSpeed = 0f;
	}

	public void DisableControls () {
		controlsEnabled = false;
		playerAnim.SetFloat("Translate", 0f);
	}

	public void EnableControls () {
		controlsEnabled = true;
	}

	// The player dances in place while taking a knocked-out guard's clothes.
	public void ChangeClothDance () {
		DisableControls();
		playerAnim.SetBool("ChangeColth", true);
		Invoke("EndClothDance", danceTime);
	}

	void EndClothDance () {
		playerAnim.SetBool("ChangeColth", false);
		EnableControls();
	}
}
