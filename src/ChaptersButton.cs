/*
 * Each frame, reads the saved escape level and unlocks chapter buttons and groups to match. Levels
 * up to 10 unlock chapter 1, 11–20 unlock chapters 1–2, and 21–30 unlock all three. Each chapter
 * flag makes its branch run at most once. Higher levels match no branch.
 */
using UnityEngine;

public class ChaptersButton : MonoBehaviour {

	public GameObject Chapter_1_EnabledButton;
	public GameObject Chapter_1_DisabledButton;

	public GameObject Chapter_2_EnabledButton;
	public GameObject Chapter_2_DisabledButton;

	public GameObject Chapter_3_EnabledButton;
	public GameObject Chapter_3_DisabledButton;

	public GameObject Group1;
	public GameObject Group2;
	public GameObject Group3;

	int CurrentLevel;
	bool chap1 = true;
	bool chap2 = true;
	bool chap3 = true;
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// The level is polled every frame, so progress saved while this screen is open is picked
		// up without reloading.
		CurrentLevel = PreferenceManager.getEscapeLevel();

		if (CurrentLevel <= 10 && chap1)
		{
			Chapter_1_DisabledButton.SetActive(false);
			Chapter_1_EnabledButton.SetActive(true);
			Group1.SetActive(true);
			// Each newly unlocked group is pulled toward the camera on z: −0.1, −0.2 or −0.3 for
			// groups 1 to 3.
			Group1.transform.localPosition = new Vector3(Group1.transform.localPosition.x, Group1.transform.localPosition.y, -0.1f);
			chap1 = false;
		}

		else if (CurrentLevel > 10 && CurrentLevel <= 20 && chap2)
		{
			Chapter_1_DisabledButton.SetActive(false);
			Chapter_1_EnabledButton.SetActive(true);
			Chapter_2_DisabledButton.SetActive(false);
			Chapter_2_EnabledButton.SetActive(true);
			Group1.SetActive(true);
			Group2.SetActive(true);
			Group2.transform.localPosition = new Vector3(Group2.transform.localPosition.x, Group2.transform.localPosition.y, -0.2f);
			chap2 = false;
		}

		else if (CurrentLevel > 20 && CurrentLevel <= 30 && chap3)
		{
			
			Chapter_1_DisabledButton.SetActive(false);
			Chapter_1_EnabledButton.SetActive(true);
			Chapter_2_DisabledButton.SetActive(false);
			Chapter_2_EnabledButton.SetActive(true);
			Chapter_3_DisabledButton.SetActive(false);
			Chapter_3_EnabledButton.SetActive(true);
			Group1.SetActive(true);
			Group2.SetActive(true);
			Group3.SetActive(true);
			Group3.transform.localPosition = new Vector3(Group3.transform.localPosition.x, Group3.transform.localPosition.y, -0.3f);
			// This branch also clears chap2, so a later drop into 11–20 would not run the chapter
			// 2 branch.
			chap2 = false;
			chap3 = false;
		}
	}
}
