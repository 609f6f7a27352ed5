/*
 * Each frame casts a ray forward from this object, up to rayDistance. If it hits an object whose
 * tag is one of the five in icons, that tag, the name and the tag's sprite fill the pointer;
 * otherwise Cojido empties them. Cojido works through the static ray, which Start sets, so other
 * scripts can call it without a reference, but only after Start has run. The last instance to
 * start is the one cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Raycast_pointer : MonoBehaviour
{
    public string icon;             //tag of what lies in front of John
    public string nombre;           //and its name
    public RaycastHit hit;
    public Image pointer;           //image of the icon
    public float rayDistance = 2f;

    static Raycast_pointer ray;
    string[] icons = { "CojerIcon", "LookIcon", "InteractIcon", "DoorKey", "DoorIcon" };

    void Start()
    {
        ray = this;
    }

    void Update()
    {
        Vector3 direction = transform.TransformDirection(Vector3.forward);

        if (Physics.Raycast(transform.position, direction, out hit, rayDistance) && System.Array.IndexOf(icons, hit.transform.tag) >= 0)
        {
            icon = hit.transform.tag;
            nombre = hit.transform.name;
            pointer.sprite = Resources.Load<Sprite>("Sprites/" + icon);
            pointer.enabled = true;
        }
        else
        {
            Cojido();
        }
    }

    //Clear the pointer
    public static void Cojido()
    {
        ray.icon = string.Empty;
        ray.nombre = string.Empty;
        ray.pointer.sprite = null;
        ray.pointer.enabled = false;
    }
}
