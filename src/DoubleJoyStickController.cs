/*
 * Each frame, turns two on-screen joysticks into ShipController commands. The turret stick turns
 * the turret once its force exceeds 30 and its x passes ±30. The drive stick idles the tank below
 * force 20; otherwise it moves forward or back past ±50 in y, and right or left past ±60 in x.
 */
using UnityEngine;

public class DoubleJoyStickController : MonoBehaviour
{

    private const float touchForce = 20.0f;
    private const float touchX = 60.0f;
    private const float touchY = 50.0f;
    private const float touchForceTurret = 30.0f;
    private const float touchXTurret = 30.0f;
    
    public UMJDemo_Joystick TankControlJoyStick;

    public UMJDemo_Joystick TurretControlJoyStick;

    public ShipController Tank;

    void Update()
    {
        if (TurretControlJoyStick.JSK_TouchForce > touchForceTurret)
        {
            if (TurretControlJoyStick.JSK_Direction.x > touchXTurret)
            {
                Tank.turnTurretRight();
            }
            else if (TurretControlJoyStick.JSK_Direction.x < -touchXTurret)
            {
                Tank.turnTurretLeft();
            }
        }

        if (TankControlJoyStick.JSK_TouchForce < touchForce)
        {
            Tank.setIdle();
        }
        else
        {
            // The axes are checked independently, so a diagonal push past both limits both moves
            // and turns the tank in the same frame.
            if (TankControlJoyStick.JSK_Direction.y > touchY)
            {
                Tank.moveForward();
            }

            if (TankControlJoyStick.JSK_Direction.y < -touchY)
            {
                Tank.moveBackward();
            }

            if (TankControlJoyStick.JSK_Direction.x > touchX)
            {
                Tank.moveRight();
            }

            if (TankControlJoyStick.JSK_Direction.x < -touchX)
            {
                Tank.moveLeft();
            }
        }
    }
}
