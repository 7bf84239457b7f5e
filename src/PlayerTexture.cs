using UnityEngine;

/// <summary>
/// Swaps the shared material's texture, so every user of playerMaterial changes.
/// </summary>
public class PlayerTexture : MonoBehaviour {

	public Texture playerTexture;
	public Texture guardTexture;
	public Texture valetTexture;
	public Material playerMaterial;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GetGuardTexture(){
		playerMaterial.mainTexture = guardTexture;
	}
}
