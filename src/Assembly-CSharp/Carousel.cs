/*
 * Runs a carousel event. playCarousel turns on every Light under CLights, plays the attached
 * audio, disables the Room_03_subplanta collider and destroys Carousel1, then spins this object
 * until the audio ends. Afterwards it destroys the lights, shows the "Office key" view, re-enables
 * that collider and gives three RefRep objects the oxide material. The static isOxide flag records
 * this, so Start reapplies the material whenever the script starts again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Carousel : MonoBehaviour {

	private GameObject lights;
	private AudioSource auCarousel;
	private ViewObjects viewobjects;
	private BoxCollider puerta;
	public Material oxide;
	public static bool isOxide;

	// Use this for initialization
	void Start () {
		auCarousel = GetComponent<AudioSource> ();

		if (isOxide) {
			GameObject.Find ("RefRep_13").GetComponent<Renderer> ().material = oxide;
			GameObject.Find ("RefRep_18").GetComponent<Renderer> ().material = oxide;
			GameObject.Find ("RefRep_19").GetComponent<Renderer> ().material = oxide;
		}
	}

	//Metodo que llama a la Corrutina
	public void playCarousel(){
		StartCoroutine (PlayStop ());
	}

	//Corrutina que enciende las luces, activa el sonido y rota el carrusel
    IEnumerator PlayStop () {

        lights = GameObject.Find("CLights");

        for (int i = 0; i < lights.GetComponentsInChildren<Light>().Length; i++) {
            lights.GetComponentsInChildren<Light>()[i].enabled = true;
        }


        auCarousel.Play ();
		puerta = GameObject.Find ("Room_03_subplanta").GetComponent<BoxCollider> ();
		puerta.enabled = false;
		Destroy (GameObject.Find ("Carousel1"));
		// Yields once per frame, so the spin lasts exactly as long as the clip; Time.deltaTime *
		// 30 gives 30 degrees per second around Z.
		while (auCarousel.isPlaying) {
			transform.Rotate (0,0 , Time.deltaTime * 30);
			yield return null;
		}

		Destroy (lights);
		viewobjects = GameObject.FindGameObjectWithTag ("ViewObject").GetComponent<ViewObjects> ();
		viewobjects.ActivateView ("Office key");

		puerta.enabled = true;
		GameObject.Find ("RefRep_13").GetComponent<Renderer> ().material = oxide;
		GameObject.Find ("RefRep_18").GetComponent<Renderer> ().material = oxide;
		GameObject.Find ("RefRep_19").GetComponent<Renderer> ().material = oxide;
		isOxide = true;

    }
}
