/*
 * Implements a four-digit keypad for the morgue doors. Digit buttons set num and call imprimir,
 * which writes the digit into the first empty slot, and delete clears the last filled slot. ok
 * checks the entry against the code for the door named in wathMorgue. A correct code destroys that
 * door object and runs OpenDoor, which shows "Open..", waits, clears the slots, hides the
 * NumericPad_02 canvas and restores the player UI. A wrong code clears all four slots, and exit
 * restores the UI and time scale without checking anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumericPad : MonoBehaviour {

	private Text n1;
	private Text n2;
	private Text n3;
	private Text n4;
	private Text open;
	string num;
	private AudioSource numSound;
	public AudioClip beep,openSound;
    private Canvas CanvasJohn;
    private GameObject VirtualJoy;

    public string wathMorgue;
    
    // Use this for initialization
    void Start () {
		// Slots are taken by hierarchy order: the first four child Text components are the digit
		// slots and the fifth is the status line. Reordering them in the hierarchy changes which
		// is which.
		n1 = GetComponentsInChildren<Text> () [0];
		n2 = GetComponentsInChildren<Text> () [1];
		n3 = GetComponentsInChildren<Text> () [2];
		n4 = GetComponentsInChildren<Text> () [3];
		open = GetComponentsInChildren<Text> () [4];
		numSound = GetComponent<AudioSource> ();
        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");

    }

	/// <summary>
	/// Fills the slots left to right. Once all four are full, further digits are dropped without a
	/// beep; pressing 1, 2, 3, 4, 5 shows 1234.
	/// </summary>
	void imprimir(){
		if (n1.text == string.Empty) {
			n1.text = num;
			numSound.PlayOneShot (beep,1);
		} else if (n2.text == string.Empty) {
			n2.text = num;
			numSound.PlayOneShot (beep,1);
		} else if (n3.text == string.Empty) {
			n3.text = num;
			numSound.PlayOneShot (beep,1);
		} else if (n4.text == string.Empty) {
			n4.text = num;
			numSound.PlayOneShot (beep,1);
		}
	}

	public void button1(){		
		num = "1";
		imprimir ();
	}

	public void button2(){
		num = "2";
		imprimir ();
	}
	public void button3(){
		num = "3";
		imprimir ();
	}
	public void button4(){
		num = "4";
		imprimir ();
	}
	public void button5(){
		num = "5";
		imprimir ();
	}
	public void button6(){
		num = "6";
		imprimir ();
	}
	public void button7(){
		num = "7";
		imprimir ();
	}
	public void button8(){
		num = "8";
		imprimir ();
	}
	public void button9(){
		num = "9";
		imprimir ();
	}
	public void button0(){
		num = "0";
		imprimir ();
	}

	/// <summary>
	/// Clears the slots right to left, so pressing delete after entering 1234 leaves 123. On an
	/// empty pad nothing happens and no beep plays.
	/// </summary>
	public void delete(){
		num = string.Empty;
		if(n4.text != string.Empty){
			n4.text = num;
			numSound.PlayOneShot (beep,1);
		}else if(n3.text != string.Empty){
			n3.text = num;
			numSound.PlayOneShot (beep,1);
		}else if(n2.text != string.Empty){
			n2.text = num;
			numSound.PlayOneShot (beep,1);
		}else if(n1.text != string.Empty){
			n1.text = num;
			numSound.PlayOneShot (beep,1);
		}
	}

	public void ok(){
	    // If wathMorgue matches none of the cases, ok does nothing: the entry stays and the pad
	    // stays open.
	    switch(wathMorgue){
            case "Morgue_01_CLOSED":
		        if (n1.text == "2" && n2.text == "4" && n3.text == "7" && n4.text == "6") {
			        numSound.PlayOneShot (beep,1);
			        StartCoroutine (OpenDoor ());
			        Destroy(GameObject.Find("Morgue_01_CLOSED"));
		        } else {
                    // A wrong code still beeps, then wipes all slots so the entry starts over from
                    // the first one.
                    numSound.PlayOneShot(beep, 1);
                    n1.text = string.Empty;
			        n2.text = string.Empty;
			        n3.text = string.Empty;
			        n4.text = string.Empty;
                    
		        }
            break;

            case "Morgue_03_CLOSED":
                if (n1.text == "1" && n2.text == "9" && n3.text == "7" && n4.text == "6") {
                    numSound.PlayOneShot(beep, 1);
                    StartCoroutine(OpenDoor());
                    Destroy(GameObject.Find("Morgue_03_CLOSED"));
                } else {
                    numSound.PlayOneShot(beep, 1);
                    n1.text = string.Empty;
                    n2.text = string.Empty;
                    n3.text = string.Empty;
                    n4.text = string.Empty;

                }
                break;

            case "Morgue_02_CLOSED":
                if (n1.text == "7" && n2.text == "2" && n3.text == "9" && n4.text == "6") {
                    numSound.PlayOneShot(beep, 1);
                    StartCoroutine(OpenDoor());
                    Destroy(GameObject.Find("Morgue_02_CLOSED"));
                } else {
                    numSound.PlayOneShot(beep, 1);
                    n1.text = string.Empty;
                    n2.text = string.Empty;
                    n3.text = string.Empty;
                    n4.text = string.Empty;
                }
                break;
        }
    }

	public void exit(){
        Time.timeScale = 1;
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        GameObject.Find ("NumericPad_02").GetComponent<Canvas> ().enabled = false;
	}
	
	IEnumerator OpenDoor(){
		// Time scale is reset before waiting, because WaitForSeconds runs on scaled time and would
		// never finish while the scale is zero.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.3f);
		numSound.PlayOneShot (openSound,1);
		open.text = "Open..";
		yield return new WaitForSeconds (2);
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        n1.text = string.Empty;
		n2.text = string.Empty;
		n3.text = string.Empty;
		n4.text = string.Empty;
		// The canvas is looked up by the fixed name NumericPad_02, not taken from this object.
		GameObject.Find ("NumericPad_02").GetComponent<Canvas> ().enabled = false;
		open.text = string.Empty;
	}
}
