using UnityEngine;

public class LevelUnlock : MonoBehaviour {

	public GameObject unlockDialog;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void onContinuedPressed()
	{
		// Slides the dialog 1000 units left over 0.25 s instead of deactivating it.
		LeanTween.moveLocalX(unlockDialog, -1000.0f, 0.25f);
	}
}
