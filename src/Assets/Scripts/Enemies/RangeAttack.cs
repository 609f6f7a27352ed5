//*==========================================================================================================*

/// <summary>
///     This script is the attacking colider of the dog
///
/// <name> RangeAttack </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using JohnCowans;
using UnityEngine;

/// <summary>
/// Short ray from this child that lands the dog's bite and spaces bites at least 1.8 seconds apart.
/// </summary>
public class RangeAttack : MonoBehaviour
{
    private DogInterceptJohn attack;    //get the animation from this script

    public float rayDistance = 0.3f;    //attacking colider
    private RaycastHit hit;             //the impact reached
    private Transform john;             //find JC's position
    private bool waitTime = true;       //to wait a time to attack
    private StatusJohn statusJohn;
    private void Start ()
    {
        attack = GetComponentInParent<DogInterceptJohn>();            //find the script
        john = GameObject.FindWithTag("Player").transform;          //find JC
        statusJohn = john.GetComponent<StatusJohn>();               //find JC's vital status
    }
    private void FixedUpdate ()
    {
        // The ray follows this object's local up axis, so the child must be rotated so that up
        // points at the bite target.
        Vector3 fwd = transform.TransformDirection(Vector3.up);     //well the initial position of the attaking ray

        Debug.DrawRay(transform.position, fwd*rayDistance, Color.yellow);

        if (Physics.Raycast(transform.position, fwd, out hit, rayDistance))     //if the ray colide with something
        {
            // Anything not tagged Player is ignored, but the ray still stops at the first collider
            // it meets.
            if (hit.transform.gameObject.tag == "Player" && waitTime)           //if the ray hitted on John and
            {                                                                   // the bool is on - to wait for each attack
                attack.RangeEnterAttack();                                      //the animation is called
                // Any component on John's object with a method named Damage receives this.
                john.SendMessage("Damage"); //Send Damage to Cowan 
                StartCoroutine(damageJohn());                                   //the corroutine for each attack
            }
        }
    }
    //Waits for each attack
    IEnumerator damageJohn ()                   
    {
        waitTime = false;                       //not allowing attack
        yield return new WaitForSeconds(1.8f);  //wait for the accurate damage
        waitTime = true;                        //ready to attack again

        // The death check runs only when the wait ends, so JohnDead fires 1.8 seconds after the
        // bite that killed John.
        if (statusJohn.Jdead)                   //If John is dead, all the animations and navmesh
        {                                       // are desabled
            attack.JohnDead();                  
        }
    }
} //class RangeAttack
