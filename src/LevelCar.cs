using UnityEngine;

/// <summary>
/// Spins each wheel around its local x axis by speed degrees per frame, so the spin rate follows
/// the frame rate.
/// </summary>
public class LevelCar : MonoBehaviour {
	public GameObject[] wheel;
	public float speed=2f;
	public bool rotateWheel=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(rotateWheel){
			for(int i=0;i<wheel.Length;i++){
				wheel[i].transform.Rotate(Vector3.right*speed);
			}
		}
	}
}
