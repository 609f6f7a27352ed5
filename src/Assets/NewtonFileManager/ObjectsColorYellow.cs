/*
 * Pulses the material's emission between yellow and black on a two-second cycle. Start forces red
 * and green to 1. Both fall about 1 per second through the first second of the wrapped timer, then
 * climb back during the second.
 */
using UnityEngine;

public class ObjectsColorYellow : MonoBehaviour {

   Color objectColor = Color.yellow;
    Material Mat;
    float hour;

	void Start ()
    {
        objectColor.r = 1f;
        objectColor.g = 1f;

        Mat = GetComponent<Renderer>().material;
    }

	void Update ()
    {
        hour += Time.deltaTime;

        if (hour >= 2)
        {
            hour = 0f;
        }
    
        if (hour >= 1)
        {

            objectColor.r = objectColor.r + 1.0f * Time.deltaTime;
            objectColor.g = objectColor.g + 1.0f * Time.deltaTime;

            Mat.SetColor("_EmissionColor", objectColor);
        }

        if (hour <= 1)
        {

            objectColor.r = objectColor.r - 1.0f * Time.deltaTime;
            objectColor.g = objectColor.g-  1.0f * Time.deltaTime;

            Mat.SetColor("_EmissionColor", objectColor);
        }
    }
}
