using UnityEngine;

namespace enemies
{
    /// <summary>
    /// Passes Player-tagged trigger enter, stay and exit events to the InterceptJohnDF on this
    /// object or a parent, found once in Start. The repeated stay events keep moving the agent's
    /// destination to the player while he remains inside the range.
    /// </summary>
    public class RangeInterceptorDF : MonoBehaviour
    {
        private InterceptJohnDF rango;
        // Start is called before the first frame update
        void Start()
        {
            rango = GetComponentInParent<InterceptJohnDF>();
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeEnter();
            }
        }
        
        private void OnTriggerStay(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeStay();
            }
        }
        
        void OnTriggerExit(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeExit();
            }
        }
    }
    
}
