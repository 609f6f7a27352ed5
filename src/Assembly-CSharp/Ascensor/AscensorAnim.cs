/*
 * Drives an elevator with three floors held in Floor, 1 to 3, where 0 is treated as 1 at start;
 * button_0 leads to floor 1, button_b1 to floor 2 and button_b2 to floor 3. A floor button sets
 * the Animator bool that moves from the current floor to the target, hides the control panel,
 * plays the engine clip and records the new floor. button_1 and button_3 only show a message for
 * 2.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Ascensor{
	public class AscensorAnim : MonoBehaviour {

		private Animator anim;
		public GameObject Dialog;
		public Text textodialogo;
		private bool bolActive;
		public GameObject panelMando;
		public int Floor;
		public AudioClip engine;

		private  AudioSource Elevator;

		// Use this for initialization
		void Start () {
			Elevator = GetComponent<AudioSource>();
			anim = GetComponent<Animator> ();
			if (this.Floor == 0) {
				this.Floor = 1;
			}
		}
		
		// Update is called once per frame
		public void Update () {
			Debug.Log (anim.GetCurrentAnimatorStateInfo (0).IsName ("Elevator_down_2"));
		}

		public void button_3(){
			textodialogo.text = "..It seems that this floor does not rise..!!";
			StartCoroutine (DialogoPiso ());
		}

		public void button_1(){
			textodialogo.text = "It does not work!!";
			StartCoroutine (DialogoPiso ());
		}

		public void button_0(){
			// From floor 2 it sets "up" and from floor 3 it sets "up2". At floor 1 no animation
			// starts, but the panel still closes and the engine still plays.
			switch (this.Floor) {
			case 1:
				break;
			case 2:
				this.anim.SetBool ("up", true);
				break;
			case 3:
				this.anim.SetBool ("up2", true);
				break;
			}
			this.panelMando.SetActive (false);
			this.Elevator.PlayOneShot(engine, 1);
			this.Floor = 1;
		}
		public void button_b1(){
			switch(this.Floor){
			case 1:
				this.anim.SetBool ("down", true);
				break;
			case 2:
				break;
			case 3:
				this.anim.SetBool ("up",true);
				break;
			}
			this.panelMando.SetActive (false);
			this.Elevator.PlayOneShot(engine, 1);
			this.Floor = 2;
		}
		public void button_b2(){
			// Going from floor 1 to floor 3 uses the two-step "down2" animation, while floor 2 to
			// floor 3 uses "down".
			switch(this.Floor){
			case 1:
				this.anim.SetBool ("down2", true);
				break;
			case 2:
				this.anim.SetBool ("down", true);
				break;
			case 3:
				break;
			}
			this.panelMando.SetActive (false);
			this.Elevator.PlayOneShot(engine, 1);
			this.Floor = 3;
		}

		/// <summary>
		/// Each call hides Dialog at its own end, so a second press within 2.3 seconds can be
		/// hidden early by the first call's timer.
		/// </summary>
		private IEnumerator DialogoPiso(){
			Dialog.SetActive (true);
			yield return new WaitForSeconds (2.3f);
			Dialog.SetActive (false);
		}
	}
}
