/*
 * Builds an endless corridor. Each time a Player-tagged collider enters this trigger, the object
 * named PasilloSinFin(group) moves 3 units along negative x. Its y and z are held at the values
 * captured in Start.
 */
using UnityEngine;

public class PasilloSinFin : MonoBehaviour
{
    
    private GameObject posicion1;
    private GameObject john;
    private GameObject camara;

    private float z;
    private float y;

    private GameObject pasillo;

    // Start is called before the first frame update
    void Start()
    {
        john = GameObject.FindGameObjectWithTag("Player");
        camara = GameObject.Find("MultipurposeCameraRig");
        posicion1 = GameObject.Find("Position1");
        pasillo = GameObject.Find("PasilloSinFin(group)");
        z = pasillo.transform.position.z;
        y = pasillo.transform.position.y;
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            // Example: a corridor at x = 10 moves to x = 7 on the first entry and to x = 4 on the
            // second.
            pasillo.transform.position = new Vector3(pasillo.transform.position.x - 3f,y,z);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
