//*==========================================================================================================*

/// <summary>
///     This script is in the sphere/range of the monster, is in this point it's need it to 
///     see when the player entering in the scene 
///
/// <name> Rango_Sickness </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;


namespace enemies
{
    /// <summary>
    /// Same relay as Rango, but for the sickness monster; InterceptJohn_Sickness must be on this
    /// object or a parent, or the calls below throw.
    /// </summary>
    public class Rango_Sickness : MonoBehaviour
    {
        private InterceptJohn_Sickness rango;       //where are the 3 functions we need
        
        private void Start()
        {
            rango = GetComponentInParent<InterceptJohn_Sickness>();     //To look for the three functions
        }     

        //This is used to check if John is inside the sphere
        private void OnTriggerEnter(Collider c)
        {
            if (c.CompareTag("Player"))         //if the player touches the sphere 
            {
                rango.RangeEnter();             //this function is called
            }
        }

        private void OnTriggerStay(Collider c)
        {
            if (c.CompareTag("Player"))         //if the player stays in the sphere
            {
                // Runs every physics step while John stays inside, which keeps the chase target
                // current.
                rango.RangeStay();              //this function is called
            }
        }
        private void OnTriggerExit(Collider c)
        {
            if (c.CompareTag("Player"))         //if the player exit in the sphere 
            {
                rango.RangeExit();              //this function is called
            }
        }
    }
} //class Rango_Sickness
