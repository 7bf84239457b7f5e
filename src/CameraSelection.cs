/*
 * At start, enables the second camera option when the game mode is take toll, riot or survival.
 */
using UnityEngine;



public class CameraSelection : MonoBehaviour
{

    public CameraSmoothPos option1;
    public CameraSecondOption option2;
    public CameraMovement option3;
    public CameraFollowExample option4;



    // Use this for initialization
    void Start()
    {
        // All three checked modes lead to the same result. For any other mode, the enabled state
        // set in the scene stays unchanged.
        if (Constants.SelectedGameMode == Constants.GAME_MODE.TAKE_TOLL)
        {
            option2.enabled = true;
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            option2.enabled = true;
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
        {
            option2.enabled = true;
        }

    }



    // Update is called once per frame
    void Update()
    {


    }



}
