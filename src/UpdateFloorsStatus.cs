/*
 * When the player enters this trigger, every listed floor is set active or inactive to match the
 * status field. Unless allFloor is set, the ground floor and exterior are then forced active.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpdateFloorsStatus : MonoBehaviour

{
    public List<GameObject> floors;
    public bool status;
    public bool allFloor;
    public GameObject groundFloor;
    public GameObject exterior;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            UpdateStatus(status);
        }
    }

    /// <summary>
    /// The parameter hides the status field, so callers can apply either value regardless of the
    /// inspector setting.
    /// </summary>
    public void UpdateStatus(bool status) {
        foreach (GameObject floor in floors) {
            floor.SetActive(status);
        }
        if (!allFloor) {
            groundFloor.SetActive(true);
            exterior.SetActive(true);
        }
    }      
}
