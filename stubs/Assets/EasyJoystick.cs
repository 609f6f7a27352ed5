// Plain stand-in for the touch joystick asset (EasyJoystick and EasyJoystick_View), so that these scripts run here.
// There is no touch screen: each keeps only the flag that the scripts switch.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
}

public class EasyJoystick_View : MonoBehaviour
{
    public bool enable = true;
}
