//*==========================================================================================================*

/// <summary>
///     This script is to check when we are exteriors or interiors and disable things of each one
///
/// <name> Exteriors </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     To be added to every level where there are interiors and exteriors.
///     This will be in charge of turning on and off the flashlight depending 
///     on where the player is (always turned off outside).
/// </summary>
public class Exteriors : MonoBehaviour
{
    private FlashLight lot;
    private Text dialog;
    private CameraPosition IntExt;       //It's separeted from john to make zoom in some point

    private void Start ()
    {
        IntExt = GameObject.Find("CameraRig").GetComponent<CameraPosition>();        //Camera set always
        // This object's own name is the level key, so it must be named EXTERIORS or INTERIORS for
        // the camera to move.
        IntExt.changeLevel(name);                                               //change level camera
        
        //If we are in interiors we have to do more worked
        if (name == "INTERIORS")
        {
            // The flashlight is forced on only in these two scenes, and only when it is off, so a
            // light that is already on is left alone.
            if (Application.loadedLevelName == "Entrada_Hospital" || Application.loadedLevelName == "Corridors")
            {
                lot = GameObject.Find("SlotFlash").GetComponent<FlashLight>();  //John must be carry the flash

                if (!lot.Active)
                {
                    lot.light1.SetActive(true);                 
                    lot.light2.SetActive(true);

                    // Active and Onoff are kept in step with the two lights.
                    lot.Active = true;                          //allow even disable the flash
                    lot.Onoff = "On";
                }
            }
        }
    }
} //class Exteriors
