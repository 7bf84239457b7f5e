// Stand-in for the touch joystick asset (CNAbstractController, CNJoystick and the asset's example
// camera CameraFollowExample). The game only turns the joystick on and off; nothing reads it.
using UnityEngine;

public class CNAbstractController : MonoBehaviour { }

public class CNJoystick : CNAbstractController
{
    public void Enable() { enabled = true; }
    public void Disable() { enabled = false; }
}

public class CameraFollowExample : MonoBehaviour { }
