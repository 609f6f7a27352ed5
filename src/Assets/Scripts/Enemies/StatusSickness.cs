//*==========================================================================================================*

/// <summary>
///     This script is the 'vital status' of the sickness
///
/// <name> StatusSickness </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;

namespace enemies
{
    /// <summary>
    /// Health and death of the sickness monster, driven by Tube hits on its triggers.
    /// </summary>
    public class StatusSickness : MonoBehaviour
    {
        //Animation
        private static readonly int sickness_Damage = Animator.StringToHash("Damage");      
        private static readonly int sickness_Dead = Animator.StringToHash("Dead");          

        //BODY
        private int currentHealth = 100;                    //how much life JAS has [full life]
        
        private Animator anim;                              //animation
        public AudioClip damageSickness;                    //sound for the damage
        public AudioClip dead;                              //sound for the dead
        private AudioSource audioSickness;                  //reproduce the sounds
        private InterceptJohn_Sickness intercept;           //to the dead
        private SphereCollider spher;                       //To delete the box
        private CharacterController character;             //to delete the box
        private DissolveEnemie dissolveE;                   //To desappear the boy
        private CapsuleCollider capsule;                    //to delete the boy mesh
        private BoxCollider box;                            //collider tube
        private Rango_Sickness range;                       //to find the enemies
        private bool ReceiveDamage;                         //Bool to look for detect if the player get damage
        public ParticleSystem Damaged;                      //spark particule

        private void Start()
        {
            anim = GetComponent<Animator>();                        //animations
            box = GetComponentInChildren<BoxCollider>();            //box collider
            intercept = GetComponent<InterceptJohn_Sickness>();     //script who intercept JAS
            spher = GetComponent<SphereCollider>();                 //sphere of detection
            character = GetComponentInChildren<CharacterController>();  //character control mechanic
            range = GetComponentInChildren<Rango_Sickness>();       //sphere range
            capsule = GetComponentInChildren<CapsuleCollider>();    //capsule
            audioSickness = GetComponent<AudioSource>();            //to hear the sound
        }

        //when the player touches the tube with the spark  
        private void OnTriggerEnter(Collider other)     
        {
            if (other.tag == "Tube")            //if the player actual collides with the tube
            {
                SicknessDamage();               //this is called
            }
        }

        /// <summary>
        /// Public, so it can also be called from outside the trigger.
        /// </summary>
        public void SicknessDamage()
        {
            Damaged.Play();                     //particule is executed

            //If this hit leaves the enemie with no life he's dead
            if (currentHealth - 20 <= 0)
            {
                // Hits cost 20: 100, 80, 60, 40, 20, then the fifth hit kills. The lethal branch
                // is checked before the one-second wait, so that wait does not hold it back.
                SicknessDead();                 //dead
            }
            //if the enemie receive damage, and not dead, then he's going to receive hits
            else if (!ReceiveDamage)
            {
                // Only hits outside the one-second window from receibe reduce health; hits inside
                // it still play the particles.
                currentHealth = currentHealth - 20;         //20 damages for each impact 
                anim.SetTrigger(sickness_Damage);           //animation for the damage
                audioSickness.PlayOneShot(damageSickness, 1);       //and the sound
                StartCoroutine(receibe());                  //this is used to receive each 1 second the damage
            }
        }
        //Function to wait ones second before receive another damage
        IEnumerator receibe()
        {
            // Set before the wait so a second Tube contact in the same second is skipped.
            ReceiveDamage = true;                   //is going to receive
            yield return new WaitForSeconds(1f);    //one seconds of waiting
            ReceiveDamage = false;                  //false again
        }

        private void SicknessDead()
        {
            // The range relay, chase script, detection sphere and body colliders go first, so the
            // monster stops chasing and raises no more triggers while the death animation plays.
            Destroy(range);             //destroy the collider range
            Destroy(intercept);         //destroy the script of intercept John
            Destroy(spher);             //destroy the collider sphere, the detection one
            Destroy(capsule);           //destroy the capsule
            Destroy(box);               //destory the tube
            Destroy(character);         //destroy the character controller
            anim.SetTrigger(sickness_Dead);     //change animation
            audioSickness.PlayOneShot(dead, 1);     //and sound
            StartCoroutine(dissolve());             //the particules are used to disappear
        }
        //function to wait 1 second
        IEnumerator dissolve()
        {
            // The one-second delay lets the death animation start before the dissolve.
            yield return new WaitForSeconds(1f);
            // DissolveEnemie is looked up only here, so it must be on this same object.
            dissolveE = GetComponent<DissolveEnemie>();
            dissolveE.Dissolved();
        }
    }
} //class StatusSickness
