// Stand-in for the twin-stick joystick asset's UMJDemo_Joystick: how hard and which way the stick
// is pushed, in pixels, as the host's touch input sets them.
using UnityEngine;

public class UMJDemo_Joystick : MonoBehaviour
{
    public float JSK_TouchForce;
    public Vector2 JSK_Direction;
}
