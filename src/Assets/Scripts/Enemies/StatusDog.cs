//*==========================================================================================================*

/// <summary>
///     This script manages both the animations and the 'vital state' of the Dog monster.
///
/// <name> StatusDog </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace enemies
{
    /// <summary>
    /// Health and death of the dog; it lives on a child, so most components are looked up on
    /// parents.
    /// </summary>
    public class StatusDog : MonoBehaviour
    {
        private int currentHealth = 100;                    //how much life dog has

        private Animator anim;                              //animation
        public AudioClip damageDog;                         // sound for the damage
        public AudioClip deadDog;                           // sound for the impact
        private AudioSource audioDog;                       // reproduce the sounds
        private NavMeshAgent navDog;                        //for the navigation
        private DissolveEnemie dissolveDog;                 //To desappear the enemie
        private BoxCollider collisionDog;                   //find the collider box
        private DogInterceptJohn DogDestroy;                //destroy the script when the dog dies
        private Rigidbody body;                             //to destroy this
    
        public ParticleSystem Damaged;                      //spark particule

        private void Start()
        {
            // GetComponentInParent checks this object first, then walks up the hierarchy.
            anim = GetComponentInParent<Animator>();                //animations
            navDog = GetComponentInParent<NavMeshAgent>();          //pathfinding
            dissolveDog = GetComponentInParent<DissolveEnemie>();   //dissolve when it dies 
            DogDestroy = GetComponentInParent<DogInterceptJohn>();  //function of navigation
            collisionDog = GetComponentInParent<BoxCollider>();     //tube hits
            body = GetComponentInParent<Rigidbody>();               //body
            audioDog = GetComponent<AudioSource>();                 //to hear the sounds
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")                    //if the player actual collides with the tube
            {
                DogDamage();                            //this is called
            }
        }

        private void DogDamage()
        {
            Damaged.Play();                             //particule is executed

            // Each Tube hit costs 25, so health goes 100, 75, 50, 25 and the fourth hit kills;
            // health is not reduced on that hit.
            if (currentHealth - 25 <= 0)                //if this hit leaves the dog at 0 life
            {
                DogDead();                              //dog dead function is called
            }
            else                                        //if the dog receive damage 'more than one time'
            {
                currentHealth = currentHealth - 25;     //was takes 25 damages
                anim.SetTrigger("Dog_Damage");          //change to the animation of damage
                audioDog.PlayOneShot(damageDog, 1);     // play the sound
                StartCoroutine(DissabledSphere());      //corroutine with waitSeconds and destorying again
            }   
        }
        /// <summary>
        /// Turning off this object's SphereCollider for two seconds is the only thing that spaces
        /// the dog's damage; no flag guards it.
        /// </summary>
        private IEnumerator DissabledSphere()           //corroutine to wait 2 seconds
        {
            GetComponent<SphereCollider>().enabled = false;     //disable the collider of ataking again
            yield return new WaitForSeconds(2);                 //wait two seconds
            GetComponent<SphereCollider>().enabled = true;      //then enable again
        }

        private void DogDead()                              //when the dog is dead
        {
            anim.SetTrigger("Dog_Dead");                    //change to the animation dead
            audioDog.PlayOneShot(deadDog, 1);               //when play the dead sound
            // Destroy is deferred to the end of the frame, so the trigger and sound above still
            // run. The body, agent, chase script and box collider are removed so the dog stops
            // moving and colliding.
            Destroy(body);                                  //destroy all relation with the body
            Destroy(navDog);
            Destroy(DogDestroy);
            Destroy(collisionDog);
            dissolveDog.Dissolved();                        //and the script is called to 
        }                                                   // make an especial effect to the end
    }
} //class StatusDog
