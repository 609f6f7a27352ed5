//*==========================================================================================================*

/// <summary>
///     This script is to display the text after the lag
///
/// <name> Display </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Clears the shared dialog at scene start, then after four seconds opens the importantLag canvas
/// and removes itself.
/// </summary>
public class Display : MonoBehaviour
{
    private Text dialog;                //canvas text
    private displayImportant important;
    private void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponent<Text>();   //canvas object to put the text
        dialog.text = string.Empty;                                 //starts in blank
        dialog.enabled = false;                                     //disbaled

        // importantLag must be active at start, since GameObject.Find skips inactive objects.
        important = GameObject.Find("importantLag").GetComponent<displayImportant>();

        StartCoroutine(InfoDisplay());
    }

    private IEnumerator InfoDisplay()                           //wait 4 seconds and this canvas object is destroy
    {
        yield return new WaitForSeconds(4f);
        important.activeImportant();
        Destroy(this.gameObject);
    }
} //class Display
