//*==========================================================================================================*

/// <summary>
///     This script is in charge of the movement between levels
///
/// <name> ChangeScene </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

/// <summary>
/// Level exit trigger; passes gate to FadeManager when John walks in.
/// </summary>
public class ChangeScene : MonoBehaviour
{
    private EasyJoystick Joy;                   //joystick
    private EasyJoystick_View JoyView;          //joy of view
    private FadeManager fad;                    //Fade

    public string gate;                         //For the navegation between levels
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")                                      //if its the player colliding
        {
            //Disable joystick
            Joy = GameObject.FindWithTag("Joystick").GetComponentInChildren<EasyJoystick>();
            JoyView = GameObject.Find("View").GetComponentInChildren<EasyJoystick_View>();
            // Movement and look input are switched off first, so John cannot walk during the 1.25
            // second fade.
            Joy.enable = false;
            JoyView.enable = false;

            fad = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<FadeManager>();
            fad.Fade(gate, true, 1.25f, false);
        }
    }
} //class ChangeScene
