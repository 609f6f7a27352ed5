//*==========================================================================================================*

/// <summary>
///     This script is used to manage the end of the tutorial
///
/// <name> Head_Sickness </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End of the tutorial: John's touch starts the head animation, sound and light; nine seconds later
/// the head pieces drop and this object is removed.
/// </summary>
public class Head_Sickness : MonoBehaviour
{
    private Animator Anim;              //ANIMATION
    private AudioSource aud;            //Audio
    private Light luz;                  //LIGHT
    private Text texto;                 //TEXT

    private bool activat = false;                   //To know when the script was activated
    private Material pistaElevator;                 //to cast the floor material
    private Color col;                              //To put the color using `.a´ - Not assigned warning
    private Rigidbody[] rigB;                       //To make half a head rigidbody

    private void Start ()
    {
        // searching for the components in the code
        Anim = GetComponentInParent<Animator>();
        aud = GetComponentInParent<AudioSource>();
        pistaElevator = GameObject.Find("PistaElevator").GetComponent<Renderer>().material;
        // col starts as the default Color with every channel 0, so the floor material fades in as
        // black.
        col.a = 0;
        luz = GetComponentInChildren<Light>();
        
        //The rigidbody of the head are looking for
        rigB = GameObject.Find("Sickness@head").GetComponentsInChildren<Rigidbody>();

        //"rigB.Length" is how many rigidbody we have in the head
        for (int i = 1; i < rigB.Length; i++)
        {
            //removed the rigidbody with order
            rigB[i].isKinematic = true;
            // Index 0 is skipped here and below; GetComponentsInChildren lists the root's own
            // Rigidbody first when it has one.
            rigB[i].detectCollisions = false;
        }
    }

    //when John colides, this function is put in active
    void OnTriggerEnter (Collider c)
    {
        //Check if it's the player who is colliding with the box collider attached to the head
        if (c.CompareTag("Player"))
        {
            //Set the animation to be put in activation
            Anim.SetBool("head", true);
            //To hear the sound effect
            aud.Play();
            //Turn on the light to appear in the head
            luz.enabled = true;
            //Activate a corroutine
            StartCoroutine(DestroyerOBJ());
            //The script is now activated
            activat = true;
        }
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so the Rigidbody loop after it still runs.
    /// </summary>
    private IEnumerator DestroyerOBJ ()      //function in charge of desaparing the head
    {
        //We have to wait 9f seg to remove everything
        yield return new WaitForSeconds(9);
        //remove the animation 
        Anim.SetBool("head", false);
        //Stop the audio 
        aud.Stop();
        //Turn off the light
        luz.enabled = false;
        //Destroy this object
        Destroy(this.gameObject);
        //Here the rigidbody are replaced, with the order
        for (int i = 1; i < rigB.Length; i++)
        {
            //remove the rigidbody with order
            rigB[i].isKinematic = false;
            // The pieces become physical only now, so the head falls once the animation ends.
            rigB[i].detectCollisions = true;
        }
    }

    /// <summary>
    /// At 0.3 per second the alpha reaches 1 in about 3.3 seconds and keeps rising; activat is
    /// never cleared, and the object is destroyed nine seconds after the touch.
    /// </summary>
    void Update()
    {
        //When the colider end (when the head LAND to the floor!) the script is changed back /
        //to be used again
        if (activat)
        {
            //change the alpha, from the colorperiod, so we can see the title 
            //"Prepare yourself to end the tutorial"
            //with the help of deltatime, there is going to be a change from 0 to 1
            //the texture desapparition is soft 
            col.a += 0.3f * Time.deltaTime;
            //The color is cast
            pistaElevator.color = col;
        }
    }
} //class Head_Sickness
