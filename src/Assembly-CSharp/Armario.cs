/*
 * Slides this object along its local negative X axis at 0.2 units per second once other code sets
 * activa. After two seconds it stops, removes its box collider, and writes "1976" into the notes
 * list with a short dialog. If the notes list already holds "1976", nothing is written and no
 * dialog appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Armario : MonoBehaviour {

    public bool activa;
    /// <summary>
    /// moviendo is never cleared, so StopMove starts at most once per instance.
    /// </summary>
    bool moviendo;
    Text[] notes;
    Text dialog;

    // Use this for initialization
    void Start () {

        notes = GameObject.Find ("notesArray").GetComponentsInChildren<Text> ();
        dialog = GameObject.Find ("Dialogs").GetComponent<Text> ();
    }

    // Update is called once per frame
    void Update () {
        if (activa == true) {
            transform.Translate(-0.2f * Time.deltaTime, 0, 0);
            if (!moviendo) {
                moviendo = true;
                StartCoroutine(StopMove());
            }
        }


    }

    IEnumerator StopMove(){
        yield return new WaitForSeconds(2);
        activa = false;
        Destroy(GetComponent<BoxCollider>());

        // Scans the notes in order and stops at the first one already holding "1976", so the code
        // is not added twice. Otherwise it fills the first empty slot; if no slot is empty,
        // nothing is written and no dialog appears.
        for(int i=0;i< notes.Length; i++){
            if(notes[i].text != "1976"){
                if(notes[i].text == string.Empty){
                    notes[i].text = "1976";
                    dialog.enabled = true;
                    dialog.text = "1976 pointed to notes";
                    StartCoroutine(timeDialog());
                    break;
                }
            }else{
                break;
            }
        }
    }

    IEnumerator timeDialog(){
        yield return new WaitForSeconds(2);
        dialog.text = string.Empty;
        dialog.enabled = false;
    }
}
