//*==========================================================================================================*

/// <summary>
///     This script is the place to put small texts
///
/// <name> Dialogs </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a fixed line while John stands in a trigger; the message depends on this object's name.
/// </summary>
public class Dialogs : MonoBehaviour
{
    private Text dialog;            //Dialog part of the canvas
    private void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponentInChildren<Text>();     //Were the text wants to be put
    }

    //Depending the object - thhe text is change
    private void OnTriggerEnter(Collider c)
    {
        // Objects with any other name show nothing on enter, but still clear the shared text on
        // exit.
        if (c.CompareTag("Player"))
        {
            //For the limit back of the men in the hospital exterior
            if (name == "LimitBack")
            {
                dialog.enabled = true;                  //to put this visible or no 
                dialog.text = "It is not a good idea to go back..";
            }
            //Road closed before first level
            if (name == "RoadClosed")
            {
                dialog.enabled = true;
                dialog.text = "Closed road..";
            }
        }
    }
    
    // every text has to disable
    private void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            // Exit clears the shared Dialogs text, whichever script put it there.
            dialog.enabled = false;                     //visibility
            dialog.text = string.Empty;                 //text to be writeable
        }
    }
} //class Dialogs()
