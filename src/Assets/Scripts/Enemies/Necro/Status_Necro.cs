/*
 * Health and death for the necro enemy: a Tube-tagged collider entering its trigger calls
 * necroDamage, which takes 25 from 100 health. After each hit there is a 0.5-second window in
 * which further non-lethal hits are ignored. On death it removes its BoxCollider, capsule,
 * character controller, InterceptJohn and range components, then plays the death animation and
 * sound. After one second it calls Dissolved on its DissolveEnemie component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace enemies
{
    public class Status_Necro : MonoBehaviour
    {
        private static readonly int necro_Damage = Animator.StringToHash("necro_damage");
        private static readonly int necro_Dead = Animator.StringToHash("necro_dead");

        private Animator anim;

        public AudioClip damageNecro;

        private AudioSource audioEnemy;


        private InterceptJohn interceptJohn;
        private BoxCollider ColBox;
        private CharacterController character;

        private DissolveEnemie dissolveE;
        private CapsuleCollider capsule;
        private RangeInterceptor range;

        public ParticleSystem Damaged;
        private int currentHealth = 100;
        private bool ReceiveDamage;



        void Start()
        {
            audioEnemy = GetComponent<AudioSource>();
            anim = GetComponent<Animator>();
            interceptJohn = GetComponent<InterceptJohn>();
            ColBox = GetComponent<BoxCollider>();
            character = GetComponentInChildren<CharacterController>();
            range = GetComponentInChildren<RangeInterceptor>();
            capsule = GetComponentInChildren<CapsuleCollider>();

        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")
            {
                necroDamage();

            }

        }

        public void necroDamage()
        {
            // At 25 per hit, health goes 75, 50, 25, and the fourth hit meets the <= 0 test; this
            // check is not held back by ReceiveDamage.
            if (currentHealth - 25 <= 0)
            {
                Damaged.Play();
                NecroDead();
            }
            else if (!ReceiveDamage)
            {
                currentHealth = currentHealth - 25;

         

                anim.SetTrigger(necro_Damage);
                audioEnemy.PlayOneShot(damageNecro, 1f);
                Damaged.Play();

                StartCoroutine(receibe());
            }
        }

        IEnumerator receibe()
        {
            ReceiveDamage = true;
            yield return new WaitForSeconds(0.5f);
            ReceiveDamage = false;
        }

        void NecroDead()
        {
            // Removing InterceptJohn stops its chasing and ray checks, and removing the colliders
            // stops further trigger contacts.
            Destroy(ColBox);
            Destroy(interceptJohn);
            Destroy(range);
            anim.SetTrigger(necro_Dead);
            audioEnemy.PlayOneShot(damageNecro, 1f);
            Destroy(capsule);
            Destroy(character);

            StartCoroutine(dissolve());
        }
        
        IEnumerator dissolve()
        {
            // The one-second wait lets the death animation start before the fade.
            yield return new WaitForSeconds(1.0f);
            dissolveE = GetComponent<DissolveEnemie>();
            dissolveE.Dissolved();
        }
        
    }
    
}
