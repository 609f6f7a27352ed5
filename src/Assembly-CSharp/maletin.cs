/*
 * Runs the briefcase panel. exit hides the UImaletin canvas, plays a sound, restores normal time
 * scale and re-enables the joystick. pila shows the Battery view and destroys the pila object,
 * while MeFoto and exitFoto show and hide the MeFotoPanel.
 */
using UnityEngine;

public class maletin : MonoBehaviour {

	private ViewObjects viewobjects;
	private Canvas maletinUI;
	private GameObject Pila;
	private AudioSource auMaletin;
	public AudioClip aud,audFoto;
	private GameObject panelFoto;
	private GameObject VirtualJoy;
	
	// Use this for initialization
	void Start () {
		maletinUI = GameObject.Find ("UImaletin").GetComponent<Canvas>();
		panelFoto = GameObject.Find ("MeFotoPanel");
		// The panel is found before it is deactivated, because GameObject.Find skips inactive
		// objects; the stored reference is used to show it later.
		panelFoto.SetActive (false);
		auMaletin = GetComponent<AudioSource> ();
		Pila = GameObject.Find ("pila");
		VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
	}
	
	public void exit(){
		Time.timeScale = 1;
		maletinUI.enabled = false;
		auMaletin.PlayOneShot(aud,1);
		VirtualJoy.SetActive (true);
	}

	public void pila(){
		viewobjects = GameObject.FindGameObjectWithTag ("ViewObject").GetComponent<ViewObjects> ();
		viewobjects.ActivateView ("Battery");
		Destroy (Pila);
	}

	public void MeFoto(){
		auMaletin.PlayOneShot(audFoto,1);
		panelFoto.SetActive (true);
	}

	public void exitFoto(){
		panelFoto.SetActive (false);
	}
}
