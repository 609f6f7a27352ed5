/*
 * While the player is inside this trigger, the shared dialog Text shows a red "Not available in
 * Demo" message. On leaving, the text is hidden and cleared and its colour goes back to white.
 * Other colliders are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotAvailable : MonoBehaviour {

    Text dialog;

    private void Start()
    {
        dialog = GameObject.Find("Dialogs").GetComponentInChildren<Text>();
    }
      void OnTriggerEnter(Collider other)
     {
        if (other.CompareTag("Player"))
        {
            dialog.enabled = true;
            dialog.color = Color.red;
            dialog.text = "Not available in Demo";
        }
           
    }

      void OnTriggerExit(Collider other)
      {
        if(other.CompareTag("Player"))
        {
            dialog.enabled = false;
            dialog.color = Color.white;
            dialog.text = string.Empty;
        }
          
    }

}
