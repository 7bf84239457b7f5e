// Camera and hint pieces of the gameplay scene: the player camera's other follow
// options (CameraSelection; escape mode picks none of them), the arrow over the player's head that
// points to the escape point, the arrow bobbing over the exit on the fight tutorial, level 6's
// door-key button that blinks as the player nears the locked door, and level 8's cart stop, where
// the player is walked to the cart's seat by the escape point.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void CamerasAndHints(StickManSpawnManager spawn)
    {
        GameObject cam = spawn.PlayerCamera;
        Transform player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).transform;
        Vector3 behind = new Vector3(0f, 6f, -6f);
        CameraSelection selection = cam.AddComponent<CameraSelection>();
        selection.option1 = cam.AddComponent<CameraSmoothPos>();
        selection.option1.enabled = false;
        selection.option1.Target = Obj("CameraPoint", player, behind).transform;
        selection.option1.speed = 5f;
        selection.option2 = cam.AddComponent<CameraSecondOption>();
        selection.option2.enabled = false;
        selection.option2.target = player;
        selection.option2.offset = behind;
        selection.option2.speed = 5f;
        selection.option2.temp = Obj("CameraAim").transform;
        selection.option4 = cam.GetComponent<CameraFollowExample>();

        NewGuidingArrow arrow = player.GetComponent<StickManEscape>().ArrowObject.AddComponent<NewGuidingArrow>();
        arrow.target = spawn.escapeCheckPoint.transform;
        GameObject.Find("Tutorial").GetComponent<tutorialScripts>().guidingArrow = arrow;
        Obj("ExitArrow", arrow.target, new Vector3(0f, 3f, 0f)).AddComponent<point_arrow>();

        Transform cells = spawn.Floors[levels[6].Floors[0]].transform;
        GameObject unlock = cells.Find("UnlockDoor").gameObject;
        unlock.tag = "KeyToOpen";
        unlock.AddComponent<KeyBlinking>();
        Trigger("KeyDoorHint", cells, new Vector3(0f, 1f, 6f), new Vector3(4f, 2f, 1f)).AddComponent<StartKeyBlinking>();

        GameObject stop = Inactive(Obj("CartStop"));
        levels[Constants.pipeTutorialLevel].Floors = new[] { spawn.Floors.Length };
        spawn.Floors = spawn.Floors.Append(stop).ToArray();
        spawn.topImages = spawn.topImages.Append(new Sprite { name = "CartStopMap" }).ToArray();
        Vector3 seat = levels[Constants.pipeTutorialLevel].EscapeCheckPint.position;
        GameObject pivot = GameObject.Find("CameraPivot");
        detectPlayerForLevel8 walk = Trigger("CartSide", stop.transform, seat + new Vector3(0f, 1f, -1.25f), new Vector3(4f, 2f, 0.5f)).AddComponent<detectPlayerForLevel8>();
        walk.camFollow = pivot.GetComponent<Follow>();
        walk.camRotate = pivot.AddComponent<CameraRotationScript>();
        walk.playerSitPosition = Obj("Seat", stop.transform, seat);
        CameraPathAnimator path = walk.playerAnimatorpath = Inactive(Obj("PathToSeat", stop.transform)).AddComponent<CameraPathAnimator>();
        path.animationObject = player;
        path.points = new[] { Obj("CartSidePoint", stop.transform, seat + new Vector3(0f, 0f, -1.25f)).transform, walk.playerSitPosition.transform };
        path.pathTime = 2f;
    }
}
