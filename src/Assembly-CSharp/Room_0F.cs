/*
 * Sets a timer in this room: the GlobalFog height rises 6 units per second from its starting
 * value. Once the height passes 190, the player's dead method runs, the fog resets to the starting
 * value, the dialog is cleared and this object's audio stops. Meanwhile a coroutine shows
 * "escape.." from six to fifteen seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Room_0F : MonoBehaviour {

    private GlobalFog G_fog;
    private float ValueHeight;
    private Text dialog;
    private JohnCowans.StatusJohn john;


    void Start () {
        G_fog = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GlobalFog>();
        ValueHeight = G_fog.height;
        dialog = GameObject.Find("Dialogs").GetComponent<Text>();
        StartCoroutine(DialogRoom_0F());
        john = GameObject.FindGameObjectWithTag("Player").GetComponent<JohnCowans.StatusJohn>();
    }
	
	void Update () {
		if(G_fog.height > 190){
            // Resetting to the starting height drops the fog below 190, so death triggers once per
            // rise. Starting from 100, a rise takes (190 - 100) / 6 = 15 seconds.
            G_fog.height = ValueHeight;
            dialog.text = string.Empty;
            dialog.enabled= false;
            john.dead();
            GetComponent<AudioSource>().Stop();
        }else{
            G_fog.height += 6 *Time.deltaTime;
        }
	}

    IEnumerator DialogRoom_0F(){
        yield return new WaitForSeconds (6);
        dialog.enabled = true;
        dialog.text = "escape..";
        yield return new WaitForSeconds (9);
        dialog.text = string.Empty;
        dialog.enabled = false;
    }
}
