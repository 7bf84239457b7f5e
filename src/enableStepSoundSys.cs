using UnityEngine;

/// <summary>
/// Turns step objects on and others off if the selected level is in the list.
/// </summary>
public class enableStepSoundSys : MonoBehaviour {

	public int[] level;
	public GameObject[] onSteps,offSteps;

	// Use this for initialization
	void Start () {
		// A level listed twice just repeats the same toggles.
		for(int i=0;i<level.Length;i++)
		{
			if(Constants.Selected_Level==level[i])
			{
			for(int j=0;j<onSteps.Length;j++)
			{
				onSteps[j].SetActive(true);
			}
			for(int k=0;k<offSteps.Length;k++)
			{
				offSteps[k].SetActive(false);
			}
		}
	}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
