/*
 * Damages the player through StatusJohn.DamageFinal on trigger contact, then switches off its
 * first BoxCollider for 1.5 seconds so that one contact cannot land repeated hits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JohnCowans;

public class AttackMutant : MonoBehaviour
{
    StatusJohn sendDamage;

    private void Start()
    {
        sendDamage = GameObject.FindGameObjectWithTag("Player").GetComponent<StatusJohn>();
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            sendDamage.DamageFinal();
            StartCoroutine(disableAttackTime());
        }
    }

    IEnumerator disableAttackTime()
    {
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        GetComponent<BoxCollider>().enabled = true;
    }

}
