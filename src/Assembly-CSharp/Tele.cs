using UnityEngine;

public class Tele : MonoBehaviour {

	//The TV turns on or off
	public void PlayStop () {
		AudioSource au = GetComponent<AudioSource> ();
		if (au.isPlaying) {
			au.Stop ();
		} else {
			au.Play ();
		}
	}
}
