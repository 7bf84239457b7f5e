// The intro cinematic ("IntroCinematic"), played on the first run: the prisoner slips out of his
// cell, knocks out the policeman and runs (CinematicPlayerbehaviour) while the camera holds, then
// starts its move (Cameracinematics); Cinematics loads the Menu once it has played. Art is blank.
using UnityEngine;

public static partial class Scenes
{
    static void BuildCinematic()
    {
        GameObject cam = Camera("CinematicCamera", new Vector3(0f, 6f, -8f));
        cam.AddComponent<Animator>();
        cam.AddComponent<Cameracinematics>();
        GameObject prisoner = Obj("Prisoner");
        CinematicPlayerbehaviour escape = prisoner.AddComponent<CinematicPlayerbehaviour>();
        escape.anim = prisoner.AddComponent<Animator>();
        escape.outsidethejail = Obj("OutsideTheJail", null, new Vector3(0f, 0f, 3f)).transform;
        escape.PoliceMan = Obj("PoliceMan", null, new Vector3(3f, 0f, 3f)).transform;
        escape.Finaldestination = Obj("FinalDestination", null, new Vector3(3f, 0f, 25f)).transform;
        escape.CCTV = Obj("CCTV", null, new Vector3(3f, 4f, 5f));
        escape.envsound1 = Sound(prisoner, "CellAmbience", 60f);
        escape.envsound2 = Sound(prisoner, "AlarmAmbience", 60f);
        // The prisoner reaches the final point 29.5 s in.
        Cinematics cinematics = Obj("Cinematics").AddComponent<Cinematics>();
        cinematics.starttime = 30f;
        cinematics.sceneSwitch = true;
    }
}
