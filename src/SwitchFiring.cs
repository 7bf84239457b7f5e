/*
 * Shows the weapon switch button only on levels after the flame thrower level. SwitchGun toggles
 * between gun and bazooka by swapping the joystick and button sprites, setting the controller's
 * fire thrower flag and playing a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchFiring : MonoBehaviour {

	public Sprite gunImage;
	public Sprite bazookaImage;
	public Image switchButton;
	public Image joystickRotator;

	public Controller3DExample controller3D;
	public AudioSource changeWeaponSFX;

	
	void Start () {
		if(Constants.Selected_Level>Constants.flameThrowerLevel) {
			switchButton.gameObject.SetActive(true);
		}
	}
	
	
	void Update () {
	
	}

	public void SwitchGun()
	{
		// The current weapon is read from the joystick sprite's name. A sprite matching neither
		// name changes nothing and plays no sound.
		if(joystickRotator.sprite.name == gunImage.name)
		{

			joystickRotator.sprite = bazookaImage;
			switchButton.sprite = gunImage;
			
				controller3D.hasFireThrower = true;
			changeWeaponSFX.Play();

		}
		else if(joystickRotator.sprite.name == bazookaImage.name)
		{
			joystickRotator.sprite = gunImage;
			switchButton.sprite = bazookaImage;
			controller3D.hasFireThrower = false;
			changeWeaponSFX.Play();
		}


	}

}
