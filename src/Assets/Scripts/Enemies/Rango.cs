//*==========================================================================================================*

/// <summary>
///     This is the range of the dog 
///
/// <name> Rango </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

/// <summary>
/// Trigger on a child of the dog that passes John's enter, stay and exit on to DogInterceptJohn on
/// a parent.
/// </summary>
public class Rango : MonoBehaviour
{
    private DogInterceptJohn Range;     //to use the function of the animations

    private void Start()
    {
        Range = GetComponentInParent<DogInterceptJohn>(); //the father function-find the rigth script
    }     

    /// <summary>
    /// Unity raises trigger events only if one side has a Rigidbody; colliders not tagged Player
    /// are ignored.
    /// </summary>
    private void OnTriggerEnter(Collider c)             //only the dog is inside
    {
        if (c.CompareTag("Player"))                     //when JC enters, the sound is called
        {
            Range.RangeEnter();
        }
    }

    private void OnTriggerStay(Collider c)              //if JC stay inside the collider
    {
        if (c.CompareTag("Player"))
        {
            Range.RangeStay();                          //look for animator and navmesh again
        }
    }
    private void OnTriggerExit(Collider c)              //when the player leaves the collider
    {
        if (c.CompareTag("Player"))                     
        {
            Range.RangeExit();                          //the dog return to idle
        }
    }
} //class Rango
