using UnityEngine;

public class ClothesChange : MonoBehaviour
{
	public SkinnedMeshRenderer PLayerMesh;
	public Material policemanmat;
	// Use this for initialization
	void Start()
	{
		// Levels above 10 dress the player in the policeman material.
		if (Constants.Selected_Level > 10)
		{
			PLayerMesh.material = policemanmat;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
