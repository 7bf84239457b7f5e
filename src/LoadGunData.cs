using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Holds the GunData list set in the inspector; it has no behaviour of its own.
/// </summary>
public class LoadGunData: MonoBehaviour 
{
	
	public List<GunData> GunDataList;
	
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{}
}
