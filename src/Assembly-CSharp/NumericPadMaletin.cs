/*
 * Implements a four-wheel combination lock for the briefcase. A wheel button stores that wheel's
 * name in id, then NumNext advances the matching Image's sprite from num1 through num5 and back to
 * num1, loading each from Resources/Sprites. After every step it checks the four wheels against
 * the target sprites. On a match it removes the Maletin collider, sets Tapa02.tap2, destroys
 * Tapa_01, shows and enables Tapa_02, and closes the panel two seconds later. The Images in nums
 * must be named num1 to num4 for id to find them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumericPadMaletin : MonoBehaviour {

    public Image[] nums = new Image[4];
    private AudioSource numSound;
    public AudioClip click,openSound;
    private Canvas CanvasJohn;
    private GameObject VirtualJoy;
    private string id;
    private GameObject tapa;
    

    // Use this for initialization
    void Start () {

        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
        numSound = GetComponent<AudioSource>();
        tapa = GameObject.Find("Tapa_02");

    }

    public void NumNext(){

        for (int i = 0; i < 4; i++) {

            // Only the image whose GameObject name equals id advances. Before any wheel button is
            // pressed, id is null, so nothing changes, but the click still plays.
            if (id == nums[i].name) {

                if (nums[i].sprite.name == "num1") {

                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num2");

                 } else if (nums[i].sprite.name == "num2") {
 
                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num3");

                 } else if(nums[i].sprite.name == "num3") {

                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num4");

                 } else if(nums[i].sprite.name == "num4") {

                    nums[i].sprite = Resources.Load<Sprite>("Sprites/num5");

                } else if(nums[i].sprite.name == "num5") {

                nums[i].sprite = Resources.Load<Sprite>("Sprites/num1");
                
            }

            }

        }

        numSound.PlayOneShot(click, 1);

        // Wheels are compared by sprite name, so the loaded sprite assets must keep the names num1
        // to num5.
        if (nums[0].sprite.name == "num2" && nums[1].sprite.name == "num5" && nums[2].sprite.name == "num1" && nums[3].sprite.name == "num3") {

            GetComponentInChildren<Text>().text = "Open..";
            numSound.PlayOneShot(openSound, 1);
            Destroy(GameObject.Find("Maletin").GetComponent<BoxCollider>());
            Tapa02.tap2 = true;
            Destroy(GameObject.Find("Tapa_01"));
            tapa.GetComponent<MeshRenderer>().enabled = true;
            tapa.GetComponent<BoxCollider>().enabled = true;
            StartCoroutine(OpenMaletin());

        }

	}

    IEnumerator OpenMaletin(){

        // Time scale is reset first so WaitForSeconds, which runs on scaled time, can elapse.
        Time.timeScale = 1;
        yield return new WaitForSeconds(2);
        GetComponentInChildren<Text>().text = string.Empty;
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);

        GameObject.Find ("numPadMaletin").GetComponent<Canvas> ().enabled = false;
    }

    public void num1(){
        id = "num1";
    }

    public void num2(){
        id = "num2";
    }

    public void num3(){
        id = "num3";
    }

    public void num4(){
        id = "num4";
    }

    public void exit(){
        Time.timeScale = 1;
        CanvasJohn.enabled = true;
        VirtualJoy.SetActive(true);
        GameObject.Find ("numPadMaletin").GetComponent<Canvas> ().enabled = false;
    }


}
