using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Starts the player carrying the bag in the levels listed in levelNums.
/// </summary>
public class PlayerMoveWithBag : MonoBehaviour {

	public Animator playerAnim;
	public GameObject bag;
	public List<int> levelNums;
	// Use this for initialization
	void Start () {
		foreach (int i in levelNums) {
			if (Constants.Selected_Level == i) {
				bag.SetActive (true);
				playerAnim.SetBool ("moveWithBag", true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
