//*==========================================================================================================*

/// <summary>
///     This script is for the animations and movements of the dog
///
/// <name> DogInterceptJohn </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Drives the dog's facing, chase and animator flags; the Rango and RangeAttack children call its
/// public methods.
/// </summary>
public class DogInterceptJohn : MonoBehaviour
{
    public AudioClip voiceDog;          //sound to interact with John
    public AudioClip attackDog;         //sound for the attack
    private AudioSource audioDog;       //reproduce the sounds
    
    private NavMeshAgent enemy;         //For the NavMesh
    private Animator Anim;              //For the animation
    private Transform john;             //Needed to follow John
    private Vector3 point;              //for positioning to see John

    private void Start ()
    {
        enemy = GetComponent<NavMeshAgent>();       //follow
        Anim = GetComponent<Animator>();            //animator component
        john = GameObject.FindWithTag("Player").transform;      //find John in the scene
        audioDog = GetComponent<AudioSource>();         //to hear the sound
    }
    private void Update()
    {
        point = john.position;      //following John
        // Flattening the target height keeps LookAt to a turn around the vertical axis, so the dog
        // never tilts up or down toward John.
        point.y = transform.position.y;     //but at the same height
        transform.LookAt(point);            //let see towards to John
    }
        
    public void RangeEnterAttack ()
    {
        audioDog.PlayOneShot(attackDog, 1);         //play sound

        // Attack stays on until RangeExitAttack or JohnDead clears it.
        Anim.SetBool("Attack", true);               //change the animation to attack
        Anim.SetTrigger("walkBack");                //and walkback to the way where it colides
    }
    public void RangeExitAttack ()
    {
        Anim.SetBool("Attack", false);              //dissble the animation attack
    }
    public void JohnDead ()                         //if JC dies
    {
        Anim.SetBool("Attack", false);              //disable each animation
        Anim.SetBool("run", false);
        Anim.SetTrigger("idle");                    //back to idle
        // Retargeting to the agent's own simulated position halts the chase without disabling the
        // agent.
        enemy.SetDestination(enemy.nextPosition);   //and stop the NavMesh Following
    }
    public void RangeEnter()                        //when the range is colliding
    {
        audioDog.PlayOneShot(voiceDog, 1);          //sound are executed
    }
    public void RangeStay()                         //while John is colliding with the range
    {
        // Called every physics step while John is inside, so the path follows his current
        // position.
        enemy.SetDestination(john.position);        //NavMesh
        Anim.SetBool("run", true);                  //execute animation
    }
    public void RangeExit()                         //when JC leaves the sphere
    {
        enemy.SetDestination(enemy.nextPosition);   //stop the navmesh
        Anim.SetBool("run", false);                 //stop the animation
    }
} //class DogInterceptJohn
