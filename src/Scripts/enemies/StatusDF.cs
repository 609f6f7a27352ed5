/*
 * Health and death for a DF enemy. Health starts at 100. Every Tube-tagged hit plays
 * DamagedPartcle; a non-lethal hit outside the one-second window also removes 15, fires the damage
 * trigger and plays the damage clip. When a hit would bring health to 0 or below, DfDead destroys
 * the chase script, the scene object named Range_DF, the colliders and Rango_Sickness. It then
 * plays the death trigger and clip and starts DissolveEnemie one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace enemies
{
    public class StatusDF : MonoBehaviour
    
    {
           
        private Animator anim;

        public AudioClip damageDF;
        public AudioClip dead;
    
        private AudioSource audioDF;

        private static readonly int df_Damage = Animator.StringToHash("DamageDF");
        private static readonly int df_Dead = Animator.StringToHash("DeadDF");

        private int currentHealth = 100;
    
        private bool ReceiveDamage = false;
    
        private InterceptJohnDF intercept;
    
        private BoxCollider colB;
    
        private CapsuleCollider character;
       
        private DissolveEnemie dissolveE;

        private CapsuleCollider capsule;

        private GameObject rangoEnd;

        private BoxCollider box;

        private Rango_Sickness range;
        
        public ParticleSystem DamagedPartcle;
    
        // Start is called before the first frame update
        void Start()
        {
            anim = GetComponent<Animator>();
            // GetComponentInChildren checks this object first, so `box` and `colB` can be the same
            // BoxCollider.
            box = GetComponentInChildren<BoxCollider>();
            intercept = GetComponent<InterceptJohnDF>();
            colB = GetComponent<BoxCollider>();
            // `character` and `capsule` both resolve to the first CapsuleCollider on this object
            // or its children, so they hold the same component.
            character = GetComponentInChildren<CapsuleCollider>();
            range = GetComponentInChildren<Rango_Sickness>();
            capsule = GetComponentInChildren<CapsuleCollider>();
            audioDF = GetComponent<AudioSource>();
            // Range_DF is found by name across the whole scene, not only among this enemy's
            // children.
            rangoEnd = GameObject.Find("Range_DF");
        }
        
        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")
            {
                DfDamage();
            }
        }
        
        public void DfDamage()
        {
            // The particles play on every Tube hit, including hits the guard below ignores.
            DamagedPartcle.Play();
            
            // Worked example: six counted hits take health 100 → 85 → 70 → 55 → 40 → 25 → 10; the
            // seventh gives 10 - 15 ≤ 0, which triggers death.
            if (currentHealth - 15 <= 0)
            {
                DfDead();
            }
            else
            {
                if (!ReceiveDamage)
                {
                    currentHealth = currentHealth - 15;
                    anim.SetTrigger(df_Damage);
                    audioDF.PlayOneShot(damageDF);
                    StartCoroutine(receibe());
                }
            }
            
        }
    
        IEnumerator receibe()
        {
            ReceiveDamage = true;
            yield return new WaitForSeconds(1.0f);
            ReceiveDamage = false;
        }
    
        private void DfDead()
        {
            Destroy(intercept);
            Destroy(rangoEnd);
            Destroy(colB);
            Destroy(capsule);
            Destroy(range);
            Destroy(box);
            Destroy(character);
            anim.SetTrigger(df_Dead);
            audioDF.PlayOneShot(dead);
            // The one-second delay lets the death animation and sound start before the fade.
            // DissolveEnemie recolors all child renderers only when the object is named DF or one
            // of its other listed names.
            StartCoroutine(dissolve());
        
        }
    
        IEnumerator dissolve()
        {
            yield return new WaitForSeconds(1.0f);
            dissolveE = GetComponent<DissolveEnemie>();
            dissolveE.Dissolved();
        }
    }
}
