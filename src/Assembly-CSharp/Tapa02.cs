using UnityEngine;

public class Tapa02 : MonoBehaviour {

	//The briefcase was opened
	public static bool tap2;

	// Use this for initialization
	void Start () {
		if (tap2) {
			Destroy (GameObject.Find ("Tapa_01"));
			GetComponent<MeshRenderer> ().enabled = true;
			GetComponent<BoxCollider> ().enabled = true;
		}
	}
}
