//*==========================================================================================================*

/// <summary>
///     This script is to display the text after the lag
///
/// <name> displayImportant </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the "importantLag" canvas and freezes play: activeImportant enables it, disables the move
/// joystick and sets time scale to zero, while resumeImportant restores both and destroys this
/// object; activeImportant must run first, since it is what sets joy.
/// </summary>
public class displayImportant : MonoBehaviour
{
    private Canvas important;
    private EasyJoystick joy;

    private void Start ()
    {
        important = GameObject.Find("importantLag").GetComponent<Canvas>();
    }
    public void activeImportant ()
    {
        important.enabled = true;
        joy = GameObject.Find("Move_Turn_Joystick").GetComponent<EasyJoystick>();
        joy.enable = false;
        // At zero, scaled-time waits and deltaTime motion stop until resumeImportant sets 1.
        Time.timeScale = 0;
    }
    public void resumeImportant()
    {
        Time.timeScale = 1;
        joy.enable = true;
        Destroy(this.gameObject);
    }
}
