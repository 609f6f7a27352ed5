/*
 * Runs a fire-extinguishing event when a collider tagged Tube enters this trigger. The pipe plays
 * a break sound, tilts, starts the water particles and sound, and drops its own collider so the
 * event fires once. Two seconds later the eight flame particle systems stop, the damage trigger
 * and ambient light are destroyed, smoke appears and Key gets the CojerIcon tag. Eight seconds
 * after the hit, the flame objects, ambient fire, pipe and Key_Fire are destroyed and the
 * Room_0C_principal collider is enabled. Every named object must be active when Start runs,
 * because GameObject.Find skips inactive objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GolpeTuberia : MonoBehaviour {

	private AudioSource brokenPipe;
	private AudioSource waterSound;
	private ParticleSystem water;
	private GameObject Fire1;
	private GameObject Fire2;
	private GameObject Fire3;
	private GameObject Fire4;
	private GameObject Fire5;
	private GameObject Fire6; 
	private GameObject Fire7;
	private GameObject Fire8;
	private GameObject damageF;
	private GameObject fire;
	private GameObject ambientLight;
    private GameObject ambientFire;
	private GameObject pip;
    private GameObject key;
    private GameObject smokes;
	private BoxCollider gateRoom_0C;
    private GameObject RoomFireKey;

	// Use this for initialization
	void Start () {

        pip = GameObject.Find("pipe");
		brokenPipe = GetComponent <AudioSource>();
		waterSound = GameObject.Find("WaterTorrent").GetComponent<AudioSource>();
		water = GameObject.Find("WaterTorrent").GetComponent<ParticleSystem>();
		Fire1 = GameObject.Find("Flames1");
		Fire2 = GameObject.Find("Flames2");
		Fire3 = GameObject.Find("Flames3");
		Fire4 = GameObject.Find("Flames4");
		Fire5 = GameObject.Find("Flames5");
		Fire6 = GameObject.Find("Flames6");
		Fire7 = GameObject.Find("Flames7");
		Fire8 = GameObject.Find("Flames8");
		damageF = GameObject.Find("Fire");
		fire = GameObject.Find("AmbientFire");
		ambientLight = GameObject.Find("AmbientLight");
        smokes = GameObject.Find("Smokes");
        // Smokes is found first and only then hidden, because GameObject.Find cannot locate it
        // once inactive. EndFire later shows it through this stored reference.
        smokes.SetActive(false);
        gateRoom_0C = GameObject.Find("Room_0C_principal").GetComponent<BoxCollider>();
        RoomFireKey = GameObject.Find("Key_Fire");

	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Tube"){
			brokenPipe.Play ();
			transform.Rotate(new Vector3(12,4,10.2f), -45);
			water.Play ();
			Destroy (GetComponent<Collider> ());
			waterSound.Play ();
            StartCoroutine(EndFire());
            StartCoroutine(EndDestroy());
		}
	}

	IEnumerator EndFire(){
		yield return new WaitForSeconds (2);
		// Stopping emission lets the flames fade out visibly; EndDestroy removes the objects
		// themselves six seconds later.
		Fire1.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire2.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire3.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire4.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire5.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire6.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire7.GetComponentInChildren<ParticleSystem> ().Stop ();
		Fire8.GetComponentInChildren<ParticleSystem> ().Stop ();
		Destroy (damageF);
		fire.GetComponentInChildren<AudioSource> ().Stop ();
		Destroy (ambientLight);
        smokes.SetActive(true);
        key = GameObject.Find("Key");
        key.tag = "CojerIcon";
    }

	IEnumerator EndDestroy(){
		yield return new WaitForSeconds (8);
		Destroy (Fire1);
		Destroy (Fire2);
		Destroy (Fire3);
		Destroy (Fire4);
		Destroy (Fire5);
		Destroy (Fire6);
		Destroy (Fire7);
		Destroy (Fire8);
		Destroy (fire);
		Destroy(pip);
        Destroy(RoomFireKey);
		gateRoom_0C.enabled = true;
	}

}
