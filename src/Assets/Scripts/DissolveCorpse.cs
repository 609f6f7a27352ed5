/*
 * When the player enters this trigger, it gives the first two JohnCorpse renderers the corpse1 and
 * corpse2 materials, enables the Ending trigger and plays a sound. It then fades both renderers'
 * alpha each frame until the alpha falls below -0.3, and at that point the object carrying this
 * script is destroyed.
 */
using UnityEngine;

public class DissolveCorpse : MonoBehaviour
{
    private bool dissolve;
    private Renderer[] rend;
    private Color col;

    public Material corpse1;
    public Material corpse2;

    private BoxCollider activador;
    private AudioSource au;
    private BoxCollider DoorEnd;

    void Start()
    {
        rend = GameObject.Find("JohnCorpse").GetComponentsInChildren<Renderer>();
        au = GetComponent<AudioSource>();
        activador = GetComponent<BoxCollider>();
        DoorEnd = GameObject.Find("Ending").GetComponent<BoxCollider>();

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            
            rend[0].material = corpse1;
            rend[1].material = corpse2;
            // Alpha is read from corpse1 after the swap; at 0.1 per second, an alpha of 1 passes
            // -0.3 after 13 seconds.
            col = rend[0].material.color;
            dissolve = true;
            Destroy(activador);
            DoorEnd.enabled = true;
            NoDestroy.endDoor = DoorEnd.enabled;
            au.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (dissolve)
        {
            if (col.a < -0.3f)
            {
                Destroy(gameObject);
            }
            else
            {
                col.a -= 0.1f * Time.deltaTime;
                rend[0].material.color = col;
                rend[1].material.color = col;
            }

        }


    }
}
