/*
 * Runs the car-coming level as a chain of delayed calls. CameraPathAnimator events, Invoke by
 * method name and frame-counted coroutines link the steps. The first step is the car driving in
 * (StartCarComing). The car stopping opens the door, the driver walks off and the player regains
 * control. A second step (CarGoingStart) fades the screen, swaps to the exit camera and robs the
 * car. It then closes the door and starts the CarGoing path, whose end completes the level. The
 * Invoke strings must match method names exactly, or the chain silently stops at that step.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The car-coming level's sequence: the car arrives, the driver gets out, then a fade, the car
/// is robbed and it drives off.
/// </summary>
public class CarMovement : MonoBehaviour
{
	public LevelCar carData;

	public GameObject CameraExterior;

	public CameraPathAnimator CarComing;

	public CameraPathAnimator CarGoing;

	public GameObject hud;

	public GameObject player;

	public GameObject carCamera;

	public GameObject CAM;

	public Animator driverAnimator;

	public GameObject carDoor;

	public GameObject driver;

	public GameObject driverTarget;

	public NavMeshAgent agent;

	public CameraFade cameraFade;

	public GameObject exitCam;

	public GameObject dummyPlayer;

	public AudioSource carSound;

	private int hintCount;

	private void Start()
	{
		// Path events are hooked up only on the car-coming level, so on other levels the animators
		// never call back into this script.
		if (Constants.Selected_Level == Constants.CarComingLevel)
		{
			CarComing.AnimationFinishedEvent += new CameraPathAnimator.AnimationFinishedEventHandler(CarLoop1End);
			CarGoing.AnimationFinishedEvent += new CameraPathAnimator.AnimationFinishedEventHandler(RechDestination);
			CarComing.AnimationStartedEvent += new CameraPathAnimator.AnimationStartedEventHandler(StartJourney);
			CarGoing.AnimationStartedEvent += new CameraPathAnimator.AnimationStartedEventHandler(StartJourney);
			Constants.CanCarCome = true;
			Constants.CanCarGo = true;
		}
	}

	private void Update()
	{
	}

	public void StartCarComing()
	{
		// The first call only counts up hintCount; the sequence starts on the second and every
		// later call.
		if (hintCount > 0)
		{
			player.GetComponent<Controller3DExample>().JamJoystick = true;
			Constants.CanCarCome = false;
			carData.gameObject.SetActive(true);
			// The HUD is hidden a second after the car sequence starts, and is shown again in
			// AllowToMove or RechDestination.
			base.Invoke("HudOff", 1f);
			StartCoroutine(RotateCam());
			carSound.Play();
			CarComing.gameObject.SetActive(true);
		}
		hintCount++;
	}

	public void CarGoingStart()
	{
		player.GetComponent<Controller3DExample>().JamJoystick = true;
		Constants.CanCarGo = false;
		carData.gameObject.SetActive(true);
		base.Invoke("HudOff", 1f);
		FadeOut();
	}

	private void ChangeCamera()
	{
		carCamera.SetActive(false);
		player.GetComponent<Controller3DExample>().JamJoystick = false;
	}

	/// <summary>
	/// Runs when the CarComing path ends. It stops the wheels and hands the camera back after 2 s.
	/// The door chain OpenDoor → DriverGetOut → AllowToMove follows.
	/// </summary>
	private void CarLoop1End()
	{
		carData.rotateWheel = false;
		base.Invoke("ChangeCamera", 2f);
		driverAnimator.SetTrigger("exitCar");
		carSound.volume = 0.5f;
		StartCoroutine(OpenDoor());
	}

	/// <summary>
	/// Runs when the CarGoing path ends. It shows the HUD and calls lvlComplete only if a
	/// "Hud"-tagged object exists. It then frees the joystick.
	/// </summary>
	private void RechDestination()
	{
		carData.rotateWheel = false;
		hud.SetActive(true);
		GameObject hudObject = GameObject.FindGameObjectWithTag("Hud");
		if (hudObject != null)
		{
			hudObject.GetComponent<HudScript>().lvlComplete();
		}
		player.GetComponent<Controller3DExample>().JamJoystick = false;
	}

	/// <summary>
	/// Subscribed to the started event of both paths, so the wheels turn whenever either path is
	/// moving.
	/// </summary>
	private void StartJourney()
	{
		carData.rotateWheel = true;
	}

	/// <summary>
	/// Turns CAM 1 degree per frame for 130 frames, so 130 degrees in all, whatever the frame rate.
	/// </summary>
	public IEnumerator RotateCam()
	{
		int i = 0;
		while (i < 130)
		{
			CAM.transform.Rotate(Vector3.up * 1f);
			yield return new WaitForEndOfFrame();
			i++;
		}
		yield return new WaitForSeconds(1f);
	}

	/// <summary>
	/// Opens the door 70 degrees, 1 degree per frame, then waits 1 s before the driver moves.
	/// </summary>
	public IEnumerator OpenDoor()
	{
		int i = 0;
		while (i < 70)
		{
			carDoor.transform.Rotate(Vector3.forward * 1f);
			yield return new WaitForEndOfFrame();
			i++;
		}
		yield return new WaitForSeconds(1f);
		StartCoroutine(DriverGetOut());
	}

	public IEnumerator DriverGetOut()
	{
		// Ten steps of 0.1 move the driver 1 unit to its local left, one step per frame.
		for (int i = 0; i < 10; i++)
		{
			yield return new WaitForEndOfFrame();
			driver.transform.Translate(Vector3.left * 0.1f);
		}
		base.Invoke("AllowToMove", 2f);
		yield return null;
	}

	private void AllowToMove()
	{
		hud.SetActive(true);
		// The driver is unparented before the agent gets its destination, so it walks in the world
		// rather than moving with the car.
		driver.transform.parent = null;
		driverAnimator.SetBool("is_walking", true);
		agent.SetDestination(driverTarget.transform.position);
	}

	private void HudOff()
	{
		hud.SetActive(false);
	}

	public void FadeOut()
	{
		// A 3 s fade to black. SwitchCam runs at 1.5 s while the screen is dark, and FadeInn
		// clears the overlay at 3 s. RobCar follows 1 s after that.
		cameraFade.m_TargetScreenOverlayColor.a = 1f;
		cameraFade.StartFade(Color.black, 3f);
		base.Invoke("SwitchCam", 1.5f);
		base.Invoke("FadeInn", 3f);
	}

	public void FadeInn()
	{
		cameraFade.SetScreenOverlayColor(Color.clear);
		base.Invoke("RobCar", 1f);
	}

	private void SwitchCam()
	{
		dummyPlayer.SetActive(true);
		player.SetActive(false);
		CameraExterior.SetActive(false);
		exitCam.SetActive(true);
	}

	public void RobCar()
	{
		// The agent is turned off before the luggage animation, so it no longer steers the driver.
		agent.enabled = false;
		driverAnimator.SetTrigger("luggageIsGone");
		StartCoroutine(CloseDoor());
	}

	public void MoveCar()
	{
		CarGoing.gameObject.SetActive(true);
	}

	/// <summary>
	/// Mirrors OpenDoor: 70 one-degree steps back. It waits 2 s, restores full engine volume, then
	/// activates the CarGoing path.
	/// </summary>
	public IEnumerator CloseDoor()
	{
		int i = 0;
		while (i < 70)
		{
			carDoor.transform.Rotate(Vector3.back * 1f);
			yield return new WaitForEndOfFrame();
			i++;
		}
		yield return new WaitForSeconds(2f);
		carSound.volume = 1f;
		MoveCar();
	}
}
