/*
 * Gives each Burnied- and Necro-tagged object a numbered name: "BURNIED 0", "BURNIED 1"… and
 * "NECRO 0"…, in the order FindGameObjectsWithTag returns them.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public GameObject[] Burnieds;

    public GameObject[] Necros;

    // Start is called before the first frame update
    void Start()
    {
        Burnieds = GameObject.FindGameObjectsWithTag("Burnied");
        Necros = GameObject.FindGameObjectsWithTag("Necro");

        for (int n = 0; n < Burnieds.Length; n++)
        {
            Burnieds[n].name = "BURNIED " + n;
        }
        
        for (int i = 0; i < Necros.Length; i++)
        {
            Necros[i].name = "NECRO "+ i;
        }
    }
    
    
    
}
