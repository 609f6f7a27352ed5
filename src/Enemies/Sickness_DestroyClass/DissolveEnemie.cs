/*
 * Fades an enemy out and then destroys it. Dissolved swaps in the `mat` material, copies its color
 * into `col` and sets the `dissolve` flag. From then on, each Update lowers `col`'s alpha by 0.4
 * per second, writes it back to the renderers and reduces the child particle emission, until the
 * alpha falls below -0.3 and the object is destroyed. Start must run before Dissolved, because it
 * caches the renderers and the particle system.
 */
using UnityEngine;

namespace enemies
{
    public class DissolveEnemie : MonoBehaviour
    {

        private bool dissolve;
        private Renderer rend;
        
        private Renderer[] rendArray;
        
        private Color col;
        private ParticleSystem fire;

        public Material mat;
        // Start is called before the first frame update
        void Start()
        {
            rend = GetComponentInChildren<Renderer>();
            rendArray = GetComponentsInChildren<Renderer>();

            fire = GetComponentInChildren<ParticleSystem>();

        }

        // Update is called once per frame
        void Update()
        {
            if (dissolve == true)
            {
                // With a starting alpha of 1, passing this threshold takes just over (1 + 0.3) /
                // 0.4 = 3.25 seconds of fading.
                if (col.a < -0.3f)
                {
                    Destroy(this.gameObject);
                }
                else
                {
                    col.a -= 0.4f * Time.deltaTime;
                    // Only objects with exactly these names recolor every child renderer; any
                    // other object fades only the first renderer found by GetComponentInChildren.
                    if (this.name == "SICKNESS" || this.name == "DF" || this.name == "MUTANT" || this.name == "REBECAH")
                    {
                        for (int i = 0; i < rendArray.Length; i++)
                        {
                            rendArray[i].material.color = col;
                        }
                    }
                    else
                    {
                        rend.material.color = col;
                    }

                    if (fire!=null)
                    {
                        // Emission drops by one unit per second of fading, alongside the alpha.
                        fire.emissionRate -= 1f * Time.deltaTime;
                    }
                }
            }
        }

        public void Dissolved()
        {
            if (this.name == "SICKNESS" || this.name == "DF" || this.name == "MUTANT" || this.name == "REBECAH")
            {
                for (int i = 0; i < rendArray.Length; i++)
                {
                    rendArray[i].material = mat;
                    // `col` ends up as the color of the last renderer's material, and Update
                    // writes that one color to every renderer.
                    col = rendArray[i].material.color;
                }
            }
            else
            {
                rend.material = mat;
                col = rend.material.color;    
            }
            
            dissolve = true;
        }


    }
}
