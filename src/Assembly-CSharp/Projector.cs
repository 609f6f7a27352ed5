/*
 * Controls a projector that ProjectorOnOff switches on and off by showing or hiding the
 * Projector_Light child and playing or pausing the sound. While it is on, Update shows panel1 when
 * the LightJohn object is active and panel2 otherwise. When panel2 is showing and the Cuadro_01
 * rigidbody is no longer kinematic, it writes "7296" into the notes list and shows a two-second
 * dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Projector : MonoBehaviour {

    GameObject LightJohn;
    public GameObject panel1;
    public GameObject panel2;
    private bool LightOnOff;
    private AudioSource aud;
    Text[] notes;
    Text dialog;
    private Rigidbody cuadro_01;
    
    // Use this for initialization
    void Start () {
        LightJohn = GameObject.FindGameObjectWithTag("LightJohn");
        aud = GetComponent<AudioSource>();

        // Projector_Light is hidden here and later found by name with transform.Find, which still
        // finds inactive children.
        transform.Find("Projector_Light").gameObject.SetActive(false); 


        panel1.SetActive(false);
        panel2.SetActive(false);

        notes = GameObject.Find ("notesArray").GetComponentsInChildren<Text> ();
        dialog = GameObject.Find ("Dialogs").GetComponent<Text> ();
        cuadro_01 = GameObject.Find("Cuadro_01").GetComponent<Rigidbody>();
    }
	
	// Update is called once per frame
	void Update () {
        if (LightOnOff) {

            if (LightJohn.activeInHierarchy) {

                panel1.SetActive(true);
                panel2.SetActive(false);     
                }else{

            panel1.SetActive(false);
            panel2.SetActive(true);

            if(cuadro_01.isKinematic == false){
                Notes();
            }

            }
        }

    }

    void Notes(){


        // This runs every frame while the condition holds. The break on an existing "7296" is what
        // stops the code being written and announced again.
        for (int i = 0; i < notes.Length; i++) {
            if (notes[i].text != "7296") {
                if (notes[i].text == string.Empty) {
                    notes[i].text = "7296";
                    dialog.enabled = true;
                    dialog.text = "7296 pointed to notes";
                    StartCoroutine(timeDialog());
                    break;
                }
            } else {
                break;
            }
        }

    }

    IEnumerator timeDialog(){

        yield return new WaitForSeconds (2);
        dialog.text = string.Empty;
        dialog.enabled = false;

    }

    public void ProjectorOnOff(){
        
        if (!transform.Find("Projector_Light").gameObject.activeInHierarchy) {
            transform.Find("Projector_Light").gameObject.SetActive(true);
            LightOnOff = true;
            aud.Play();
        }else{
            transform.Find("Projector_Light").gameObject.SetActive(false);
            LightOnOff = false;
            aud.Pause();
        }
    }
}
