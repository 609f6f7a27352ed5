/*
 * Child trigger that passes the player's enter, stay and exit events to the Rebekah_Attack on this
 * object or a parent, which plays her voice and starts or stops her walk toward the player.
 */
using UnityEngine;
namespace enemies
{
    public class RangeRebekah : MonoBehaviour
    {
        Rebekah_Attack rango;
        void Start()
        {
            rango = GetComponentInParent<Rebekah_Attack>();

        }

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                rango.RangeEnter();
            }
        }
        void OnTriggerStay(Collider other)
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
