//*==========================================================================================================*

/// <summary>
///     This script changes the camera position
///
/// <name> CameraPosition </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

/// <summary>
///     To be added to CameraRig as to allow for more paranoia, as well 
///     as to separate gameplay from cutscenes
/// </summary>
public class CameraPosition : MonoBehaviour
{
    private GameObject camInt;          //Two possiblities
    private GameObject camExt;          //To set Exteriors or Interiors

    private Camera CameraJohn;          //The main camera is going to be position

    private void Start()
    {
        //Dependign in the level where we are 
        camInt = GameObject.Find("Camera_Interiors");                   //There are part of the scene with interiors
        // GameObject.Find returns only active objects; if a marker is inactive or missing, its
        // case below throws.
        camExt = GameObject.Find("Camera_Exteriors");                   //part of the scene with exteriors

        CameraJohn = Camera.main;                                       //to look at John
    }

    //This method change the level, so the camera follow John
    public void changeLevel (string level)
    {
        Debug.Log(level);
        // The level name must match a case exactly; any other string is only logged and the camera
        // stays put. Only the position is copied, not the rotation.
        switch (level)
        {
            //If John is in Exterior - change the camera to look it
            case "EXTERIORS":
                CameraJohn.transform.position = camExt.transform.position;
                break;
            //if John is in Interior - change the camera
            case "INTERIORS":
                CameraJohn.transform.position = camInt.transform.position;
                break;
        }
    }
} //class CameraPosition
