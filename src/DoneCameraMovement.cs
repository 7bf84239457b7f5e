/*
 * Keeps the camera at its starting offset from the player, but moves it along a line toward a spot
 * straight above the player when the direct view is blocked. Awake stores the offset once. On each
 * physics step, FixedUpdate tests candidate spots from the offset up to the overhead point and
 * keeps the first one that passes. It then eases the position and rotation toward that spot.
 * ViewingPosCheck records the chosen spot in newPos as a side effect.
 */
using UnityEngine;

public class DoneCameraMovement : MonoBehaviour
{
    public float smooth = 1.5f;
    public Transform player;
    public float cameraMagni = 0.5f;
    public float V1 = 0.25f;
    public float V2 = 0.5f;
    public float V3 = 0.75f;
    Vector3 relCameraPos, newPos;
    float relCameraPosMag;

    void Awake()
    {
        relCameraPos = transform.position - player.position;
        // The overhead height and the ray length are both the offset length minus cameraMagni. For
        // example, an offset of length 5 with cameraMagni 0.5 gives 4.5.
        relCameraPosMag = relCameraPos.magnitude - cameraMagni;
    }

    void FixedUpdate()
    {
        Vector3 pOne = player.position + relCameraPos;
        Vector3 pHigh = player.position + Vector3.up * relCameraPosMag;

        Vector3[] checkPts = new Vector3[5];
        checkPts[0] = pOne;
        checkPts[1] = Vector3.Lerp(pOne, pHigh, V1);
        checkPts[2] = Vector3.Lerp(pOne, pHigh, V2);
        checkPts[3] = Vector3.Lerp(pOne, pHigh, V3);
        checkPts[4] = pHigh;

        for (int i = 0; i < checkPts.Length; i++)
        {
            // Spots are tried from lowest to highest, so the lowest spot that passes wins. If none
            // passes, newPos keeps whatever value it already had.
            if (ViewingPosCheck(checkPts[i]))
            {
                break;
            }
        }

        // The step is a fraction of the remaining gap. With smooth 1.5 and a 0.02 s step, the
        // camera covers 3% of the gap each step.
        transform.position = Vector3.Lerp(transform.position, newPos, smooth * Time.deltaTime);
        SmoothLookAt();
    }

    bool ViewingPosCheck(Vector3 checkPos)
    {
        RaycastHit hit;
        // A ray that hits nothing also passes the check. Only a hit on something other than the
        // player's own transform rejects the spot.
        if (Physics.Raycast(checkPos, player.position - checkPos, out hit, relCameraPosMag))
            if (hit.transform != player)
            {
                return false;
            }
        newPos = checkPos;
        return true;
    }

    void SmoothLookAt()
    {
        Vector3 relPlayerPosition = player.position - transform.position;
        Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation, smooth * Time.deltaTime);
    }

}//Class
