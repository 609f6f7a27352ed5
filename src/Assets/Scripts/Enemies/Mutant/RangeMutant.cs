/*
 * Child trigger that forwards the player's enter, stay and exit events to the MutantState on this
 * object or a parent, where the greeting sound and the chase are handled.
 */
using UnityEngine;

public class RangeMutant : MonoBehaviour
{

    MutantState rango;
    // Start is called before the first frame update
    void Start()
    {
        rango = GetComponentInParent<MutantState>();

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
