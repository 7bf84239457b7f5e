using UnityEngine;

/// <summary>
/// Has no behaviour; the firsttime field is never read.
/// </summary>
public class riotModeWeaponHiding : MonoBehaviour
{
    private bool firsttime = true;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
