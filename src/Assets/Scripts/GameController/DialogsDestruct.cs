//*==========================================================================================================*

/// <summary>
///     This script show a dialog for 5 seconds, reccommended to have better effect of the noise, 
///     then it destroy it'self
///
/// <name> DialogsDestruct </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one hint, one second after start, for five seconds, then removes itself.
/// </summary>
public class DialogsDestruct : MonoBehaviour      //This script is only in the intro scene
{
    private Text dialog;                //To put text in part of the canvas
    private void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponentInChildren<Text>(); //canvas place perfect to put text
        // The object must stay active for the whole six seconds, since deactivating it stops the
        // coroutine.
        StartCoroutine(temp());                                             //to control when its destroy
    }

    //Coroutine to prolong the action
    private IEnumerator temp ()
    {
        yield return new WaitForSeconds(1);             //Wait 1 second to show the dialog
        dialog.enabled = true;                          //show the visibilty to true
        dialog.text = "For a greater visual realism the noise effect is recommened, available in the menu.";   
          
        yield return new WaitForSeconds(5f);            //Wait 5 seconds until the dialog dissapear
        dialog.text = string.Empty;                     // the string are put to be with not letters
        dialog.enabled = false;                         //not visualization
        // Destroying the object also ends this coroutine; it is the last step, so nothing is cut
        // short.
        Destroy(this.gameObject);                       //and then dissapear
    }
} //class DialogsDestruct()
