/*
 * Handles Rebekah's death and fade. The dead flag lets rebecahDead run at most once; it waits 1.5
 * seconds, then plays the death clip and animation and removes Rebekah_Attack and RangeRebekah. It
 * swaps in three fade materials and lowers alpha by 0.25 per second until it goes below 0, when
 * the object is destroyed. A Tube hit does no damage; it only shows a hint in the Dialogs text for
 * 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace enemies
{
    public class Status_Rebekah : MonoBehaviour
    {
        private Animator anim;

        private bool dissolve;
        private bool dead;

        private Renderer rend;

        public Material mat00;
        public Material mat01;
        public Material mat02;

        private Material[] inMaterials;
        private Color col;

        private Rebekah_Attack attack;
        public AudioClip RebecahDead;
        private AudioSource audioRebeckah;
        private RangeRebekah deadrange;

        private UnityEngine.UI.Text dialogs;

        void Start()
        {
            anim = GetComponent<Animator>();
            rend = GetComponentInChildren<Renderer>();
            attack = GetComponent<Rebekah_Attack>();
            audioRebeckah = GetComponent<AudioSource>();
            deadrange = GetComponentInChildren<RangeRebekah>();
            dialogs = GameObject.Find("Dialogs").GetComponent<UnityEngine.UI.Text>();
        }

        // Update is called once per frame
        void Update()
        {
            if (dissolve)
            {
                if (col.a < -0f)
                {
                    Destroy(gameObject);
                }
                else
                {

                    // From an alpha of 1, the fade lasts about 4 seconds.
                    col.a -= 0.25f * Time.deltaTime;
                    rend.materials[0].color = col;
                    rend.materials[1].color = col;
                    rend.materials[2].color = col;
                }

            }


        }
        public void rebecahDead()
        {
            if (dead) return;
            dead = true;
            StartCoroutine(deadRebecah());
          
}
        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Tube")
            {
               StartCoroutine(dialog());
            }           
            
        }

        IEnumerator dialog()
        {
            dialogs.enabled = true;
             dialogs.text = ("You should try the holy candles..");
            

            yield return new WaitForSeconds(3);
            dialogs.enabled = true;
            dialogs.text = string.Empty;
        }

        IEnumerator deadRebecah()
        {
            
            yield return new WaitForSeconds(1.5f);
            audioRebeckah.PlayOneShot(RebecahDead, 1f);
            anim.SetTrigger("dead");
            Destroy(attack);
            Destroy(deadrange);
            // The array matches the renderer's slot count, but only the first three slots are
            // filled, so the renderer needs at least three material slots.
            inMaterials = new Material[rend.materials.Length];

            inMaterials[0] = mat00;
            inMaterials[1] = mat01;
            inMaterials[2] = mat02;

            rend.materials = inMaterials;

            // Alpha is read from mat00 after the swap, so the fade starts from that material's
            // colour.
            col = rend.materials[0].color;
            dissolve = true;
        }
    }

}
