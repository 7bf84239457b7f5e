using UnityEngine;

public class ScenesNames : MonoBehaviour {

	/// <summary>
	/// Values start at 0 and go up in declared order; reordering changes the numbers.
	/// </summary>
	public enum scenesName: int{
		CrimeSceneEscape=0,
		CrimeSceneEscapeAirPort,
		CrimeSceneEscapeBank,
		CrimeSceneEscapeCasino,
		CrimeSceneEscapeHotel,
		CrimeSceneEscapeHouse,
		CrimeSceneEscapeShop,
	};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
