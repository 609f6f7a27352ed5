/*
 * Health and death for a Burnied enemy. Health starts at 100, and each Tube-tagged trigger hit, or
 * a direct burniedDamage call, removes 25. A counted hit plays the damage animation and clip, then
 * other non-lethal hits are ignored for one second. When a hit would bring health to 0 or below,
 * BurniedDead removes the chase script, range forwarder and colliders, and plays the death trigger
 * and sound. One second later it starts DissolveEnemie, which fades and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace enemies
{
    public class StatusBurnied : MonoBehaviour
    {
        
        private Animator anim;

        public AudioClip damageBurnied;
    
        private InterceptJohn interceptJohn;

        private SphereCollider spher;
    
        private CharacterController character;

        private static readonly int burnied_Damage = Animator.StringToHash("burnied_damage");
        private static readonly int burnied_Dead = Animator.StringToHash("burnied_dead");

        private int currentHealth = 100;
    
        private bool ReceiveDamage = false;
    
        private DissolveEnemie dissolveE;

        private CapsuleCollider capsule;

        private RangeInterceptor range;
        
     
        // Start is called before the first frame update
        void Start()
        {
            anim = GetComponent<Animator>();
            interceptJohn = GetComponent<InterceptJohn>();
            spher = GetComponent<SphereCollider>();
            character = GetComponentInChildren<CharacterController>();
            range = GetComponentInChildren<RangeInterceptor>();
            capsule = GetComponentInChildren<CapsuleCollider>();
        }
        
        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")
            {
                burniedDamage();
            }
        }
        
        public void burniedDamage()
        {
            // Worked example: 100 → 75 → 50 → 25, and the fourth counted hit gives 25 - 25 = 0,
            // which triggers death. The lethal check comes before the ReceiveDamage guard, so a
            // lethal hit lands even inside the one-second window.
            if (currentHealth - 25 <= 0)
            {
                BurniedDead();
            }
            else
            {
                if (!ReceiveDamage)
                {
                    currentHealth = currentHealth - 25;
                    anim.SetTrigger(burnied_Damage);
                    GetComponent<AudioSource>().clip = damageBurnied;
                    GetComponent<AudioSource>().Play();
                    StartCoroutine(receibe());
                }
            }
        }
    
        IEnumerator receibe()
        {
            // For this second, non-lethal hits are dropped without lowering health.
            ReceiveDamage = true;
            yield return new WaitForSeconds(1.0f);
            ReceiveDamage = false;
        }

        private void BurniedDead()
        {
            // Removing the chase script and range forwarder stops movement toward the player;
            // destroying the colliders ends further trigger events through them.
            Destroy(interceptJohn);
            Destroy(spher);
            Destroy(character);
            
            StartCoroutine(dissolve());
            
            Destroy(capsule);

            Destroy(range);
            
            anim.SetTrigger(burnied_Dead);

            GetComponent<AudioSource>().clip = damageBurnied;
            GetComponent<AudioSource>().Play();

        }
    
        IEnumerator dissolve()
        {
            yield return new WaitForSeconds(1.0f);
            // DissolveEnemie is fetched only at this point, so it must be on this same object or
            // the call throws a NullReferenceException.
            dissolveE = GetComponent<DissolveEnemie>();
            dissolveE.Dissolved();
        }
    }
}
