using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public float amount = 0.05f;

    private Transform cam;
    private Vector3 origin;

    private void OnEnable()
    {
        cam = Camera.main.transform;
        origin = cam.position;
    }

    //While it is enabled the camera shakes about where it stood
    private void Update()
    {
        // The camera sits up to amount from origin, which is taken again on every enable.
        cam.position = origin + Random.insideUnitSphere * amount;
    }
}
