/*
 * Pulses this renderer's emission red on a two-second cycle: red starts at 0, climbs about 1 per
 * second while the wrapped timer is at most 1, and then falls. Start also builds a separate red
 * Standard-shader material, held in matObjects.
 */
using UnityEngine;
public class ObjectsIluminates : MonoBehaviour
{
    Material matObjects;
    Color objectColor =Color.red;
    Material Mat;
    float hour;


    void Start()
    {
        objectColor.r = 0f;

        matObjects = new Material(Shader.Find("Standard"));
        matObjects.color = Color.red;

        Mat = GetComponent<Renderer>().material;
    }

    void Update()
    {
        hour += Time.deltaTime;

        if (hour >= 2)
        {
            hour = 0f;
        }

        if (hour >= 1)
        {
            objectColor.r = objectColor.r - 1.0f * Time.deltaTime;

            Mat.SetColor("_EmissionColor", objectColor);
        }

        if (hour <= 1)
        {
            objectColor.r = objectColor.r + 1.0f * Time.deltaTime;

            Mat.SetColor("_EmissionColor", objectColor);
        }
    }
}
