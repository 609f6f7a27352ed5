/*
 * Hides the vomit object while any collider is inside this trigger and shows it again when one
 * leaves.
 */
using UnityEngine;

public class Activa_Vomit : MonoBehaviour
{
    public GameObject vomit;
    public AudioClip AUvomit;
    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        vomit.SetActive(false);

    }

    void OnTriggerExit()
    {
        vomit.SetActive(true);
    }


 
}
