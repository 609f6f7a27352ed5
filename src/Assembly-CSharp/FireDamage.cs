/*
 * Sends a Damage message to the Player-tagged object whenever a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class FireDamage : MonoBehaviour {

    private GameObject john;

	// Use this for initialization
	void Start () {
        john = GameObject.FindGameObjectWithTag("Player");
	}
	
	void OnTriggerEnter(Collider other){
        if(other.tag == "Player"){
            john.SendMessage("Damage");
        }
    }

}
