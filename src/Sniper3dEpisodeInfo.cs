using UnityEngine;

/// <summary>
/// Holds episode data that is edited in the Inspector. Index 0 is episode 1.
/// </summary>
public class Sniper3dEpisodeInfo : MonoBehaviour
{

    public Sniper3DLevelInfo[] _EpisodeData;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}//class
