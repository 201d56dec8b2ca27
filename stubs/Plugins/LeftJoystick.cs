// Stand-in for an asset pack's touch joystick: the host sets the direction as a finger would.
using UnityEngine;

public class LeftJoystick : MonoBehaviour
{
    public Vector3 direction;

    public Vector3 GetInputDirection()
    {
        return direction;
    }
}
