//*==========================================================================================================*

/// <summary>
///     This script manages both the animations and the 'vital state' of the Surgeon monster.
///
/// <name> StatusSurgeon </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;

namespace enemies
{
    /// <summary>
    /// Health, mid-fight rage phase and death of the surgeon monster.
    /// </summary>
    public class StatusSurgeon : MonoBehaviour
    {
        //Animation
        private static readonly int surgeon_Damage = Animator.StringToHash("surgeon_damage");
        private static readonly int nodead = Animator.StringToHash("nodead");
        private static readonly int surgeon_Dead = Animator.StringToHash("surgeon_dead");

        //BODY
        private int currentHealth = 100;                //how much life Monster Surgeon has [full life]

        private Animator anim;                          //animation
        public AudioClip damageSurgeon;                 // // sound for the damage
        public AudioClip noDead;                        // // sound when John hit the monster in the head
        public AudioClip dead;                          // // sound for the impact
        private AudioSource audioSurgeon;               // // reproduce the sounds
        
        private InterceptJohn interceptJohn;            //to kill the monster
        private SphereCollider spher;                   //To delete the box
        private CharacterController character;         //To delete the box
        private DissolveEnemie dissolveE;               //To desappear the enemie
        private CapsuleCollider capsule;                //destroy when he's dead
        private RangeInterceptor range;                 //find the colliders
        public ParticleSystem Damaged;                  //spark particule

        private GameObject SurgeonAttack;               //Check for the collider damage
        private bool ReceiveDamage;                     //Used to check if the monster colides with John and receive damage 
                                                        // weather or not the player tries to attack him 

        private void Start()
        {
            anim = GetComponent<Animator>();              //animation
            interceptJohn = GetComponent<InterceptJohn>();  //script to follow John
            spher = GetComponent<SphereCollider>();         //collider to find John
            character = GetComponentInChildren<CharacterController>();  //control the characters movement
            range = GetComponentInChildren<RangeInterceptor>();         //get colide with the sickness
            capsule = GetComponentInChildren<CapsuleCollider>();        //collider body
            audioSurgeon = GetComponent<AudioSource>(); //to hear the sounds
            // Find without a slash searches direct children by name only; a missing AttackSurgeon
            // child throws here at start.
            SurgeonAttack = transform.Find("AttackSurgeon").gameObject;
        }

        //when the player touches the tube with the 'spark'
        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")        //if the player collides with the tube
            {
                SurgeonDamage();                //this is called
            }
        }
        public void SurgeonDamage()
        {
            Damaged.Play();             //particule is executed

            //If this hit leaves the enemie with no life he's dead
            if (currentHealth - 20 <= 0)
            {
                // Hits cost 20: 100, 80, 60, 40, 20, then the fifth hit kills. As with the
                // sickness, the lethal check comes before the one-second wait.
                SurgeonDead();                  //dead function is called
            }

            //if the enemie receive damage, and not dead, then he's going to receive hits
            else if (!ReceiveDamage)
            {
                // Health changes only here, in steps of 20 from 100, so it lands on exactly 40
                // once.
                currentHealth = currentHealth - 20;             //sustract the damage for each hit
                anim.SetTrigger(surgeon_Damage);                //animation
                audioSurgeon.PlayOneShot(damageSurgeon, 1);     //and sound
                StartCoroutine(receibe());

                //Check if the surgeon has 40% of life to change the animation
                if (currentHealth == 40)
                {
                    // Runs on the third accepted hit, when health has just become 40; the damage
                    // trigger and this one are both set in the same frame.
                    StartCoroutine(NoDead());                       //active corroutine
                    anim.SetTrigger(nodead);                        //change animation
                    audioSurgeon.PlayOneShot(noDead, 1);            //and sound
                }
            }
        }
        //Check if the monster has 40% life to change the collider and not receive damage in the head
        IEnumerator NoDead()
        {
            // For two seconds the SphereCollider on this object is off, so it raises no triggers
            // during the rage animation.
            GetComponent<SphereCollider>().enabled = false;     //the first collider is disable
            yield return new WaitForSeconds(2f);                //wait for John to hit the 'rage'
            GetComponent<SphereCollider>().enabled = true;      //first collider back on
        }

        //function to give a little time between the hits
        IEnumerator receibe()
        {
            // Set before the wait so further contacts in the same second change nothing but the
            // particles.
            ReceiveDamage = true;                       //it receive the damage
            yield return new WaitForSeconds(1f);        //waits 1 second
            ReceiveDamage = false;                      //and can receive the damage again
        }

        private void SurgeonDead()
        {
            // Destroy is deferred to the end of the frame, so the coroutine start, deactivation
            // and sound below still run.
            Destroy(interceptJohn);         //destroy scripts
            Destroy(capsule);               //destroy capsule
            Destroy(range);                 //destroy box collider
            Destroy(spher);                 //destroy collider
            Destroy(character);             //destroy capsule character to walk
            StartCoroutine(dissolve());     //corouring to execute a sec after

            // The attack child is switched off rather than destroyed; it is the object Start found
            // by name.
            SurgeonAttack.SetActive(false);     //disable the attack surgeon 
            anim.SetTrigger(surgeon_Dead);      //animation to Dead
            audioSurgeon.PlayOneShot(dead, 1);  //playt the sound
        }
        IEnumerator dissolve()      //corroutine to execute after 1 second
        {
            // Waits one second after death so the death animation is already running before the
            // dissolve.
            yield return new WaitForSeconds(1f);        //always do something after the other finish
            // DissolveEnemie must be on this same object; it is not cached in Start.
            dissolveE = GetComponent<DissolveEnemie>();     //find the script dissolve
            dissolveE.Dissolved();          //and start the function
        }
    } 
} //class StatusSurgeon
