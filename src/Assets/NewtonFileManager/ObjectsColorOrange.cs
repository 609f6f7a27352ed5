/*
 * Makes the material's emission pulse orange on a two-second cycle by moving red and green in a 1
 * : 0.4 ratio. Starting from r=1, g=0.4, both channels reach about 0 after one second and return
 * by two.
 */
using UnityEngine;

public class ObjectsColorOrange : MonoBehaviour
{
    public Color objectColor;
    Material Mat;
    float hour;

    void Start()
    {
        objectColor.r = 1f;
        objectColor.g = 0.4f;

        Mat = GetComponent<Renderer>().material;
    }


    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime is the fixed timestep. When hour wraps at 2, that step
    /// runs the falling branch.
    /// </summary>
    private void FixedUpdate()
    {
        hour += Time.deltaTime;

        if (hour >= 2)
        {
            hour = 0f;
        }
     
        if (hour>= 1)
        {

            objectColor.r = objectColor.r + 1.0f * Time.deltaTime;
            objectColor.g = objectColor.g + 0.4f * Time.deltaTime;

            Mat.SetColor("_EmissionColor", objectColor);

        }

        if (hour <= 1)
        {

            objectColor.r = objectColor.r - 1.0f * Time.deltaTime;
            objectColor.g = objectColor.g - 0.4f * Time.deltaTime;

            Mat.SetColor("_EmissionColor", objectColor);

        }
        }
    
}
