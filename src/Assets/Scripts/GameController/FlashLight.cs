//*==========================================================================================================*

/// <summary>
///     John's flashlight, turned on by Exteriors in the interiors
///
/// <name> FlashLight </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

public class FlashLight : MonoBehaviour
{
    public GameObject light1;           //the lights of the flash
    public GameObject light2;
    public bool Active;                 //John carries it on
    public string Onoff;                //"On" or not
} //class FlashLight
