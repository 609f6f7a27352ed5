/*
 * Fades an enemy out once Dissolved is called: the first child renderer gets the mat material, and
 * each frame its alpha falls by 0.1 per second until it drops below -0.3, at which point the
 * object is destroyed.
 */
using UnityEngine;

namespace enemies
{
    public class DissolveNecro : MonoBehaviour
    {
        private bool dissolve;
        private Renderer rend;
        private Color col;

        private ParticleSystem fire;

        public Material mat;

        // Start is called before the first frame update
        void Start()
        {
            rend = GetComponentInChildren<Renderer>();
            fire = GetComponentInChildren<ParticleSystem>();

        }

        // Update is called once per frame
        void Update()
        {
            if (dissolve)
            {
                if (col.a < -0.3f)
                {
                    Destroy(gameObject);
                }
                else
                {

                    col.a -= 0.1f * Time.deltaTime;
                    rend.material.color = col;
                }

            }
        }
        public void Dissolved()
        {
            rend.material = mat;
            // Colour is read after the swap, so the fade starts from mat's own alpha; from an
            // alpha of 1, it takes 13 seconds to pass -0.3.
            col = rend.material.color;
            dissolve = true;
        }
    }
}
