/*
 * On contact with a Burnied-tagged collider, calls burniedDamage on the StatusBurnied of the first
 * Burnied object found at start, which is not necessarily the one touched.
 */
using enemies;
using UnityEngine;
public class TubeAttack : MonoBehaviour
{
    private GameObject burnied;
    private StatusBurnied BurniedDamage;

    void Start()
    {
        burnied = GameObject.FindWithTag("Burnied");
        BurniedDamage = burnied.GetComponent<StatusBurnied>();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Burnied")
        {
            BurniedDamage.burniedDamage();
        }
    }
}
