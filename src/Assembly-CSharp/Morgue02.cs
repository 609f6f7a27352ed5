/*
 * Hides the Canvas on this object, plays its sound, and re-enables the CanvasJohn canvas and the
 * joystick. It also sets Time.timeScale back to 1 so game time runs at normal speed again.
 */
using UnityEngine;

public class Morgue02 : MonoBehaviour {

    private Canvas CanvasJohn;
    private GameObject VirtualJoy;
	private AudioSource au;

	// Use this for initialization
	void Start () {
        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
		au = GetComponent<AudioSource> ();
	}
	
	public void ExitPanel(){
        GetComponent<Canvas>().enabled = false;
        au.Play();
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        Time.timeScale = 1;
    }
}
