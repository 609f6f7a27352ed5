//*==========================================================================================================*

/// <summary>
///     This script allows us to put dialogs for a time
///
/// <name> DialogsTime </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows dialogo in red when John leaves the trigger, not when he enters, and hides it after time
/// seconds.
/// </summary>
public class DialogsTime : MonoBehaviour
{
    public string dialogo;                  // the dialog string we want to show
    private Text dialog;                    // the text variable
    public float time;                      // the time we want it to be visualized

    private void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponentInChildren<Text>(); // the place where we are going to put it
    }
    
    private void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))         // if the player leaves the sphere
        {
            dialog.text = dialogo;          // the text is put in visibility
            dialog.color = Color.red;       //change the color
            dialog.enabled = true;

            StopAllCoroutines();            //an earlier wait would hide this dialog too soon
            StartCoroutine(temp());         //to wait for (time in seconds)
        }
    }
    //Wait for every time we wanted
    private IEnumerator temp()                      
    {
        // Each exit restarts the full wait. WaitForSeconds uses scaled time, so a paused game also
        // pauses this countdown.
        yield return new WaitForSeconds(time);          //t ime
        dialog.text = string.Empty;                     //text changes to nothing
        // Color goes back to white because other scripts also use the shared Dialogs text.
        dialog.color = Color.white;                     //color back to white
        dialog.enabled = false;                         //visibility is changed
    }
} //class DialogsTime
