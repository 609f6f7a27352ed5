/*
 * Each physics step casts a ray 1.5 units along this object's local up. When the ray hits the
 * player outside the 2-second cooldown, it plays the vomit sound and particles and sends Damage to
 * the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class vomitAttack : MonoBehaviour
{
    public float rayDistance = 1.5f;
    Transform john;
    RaycastHit hit;
    public ParticleSystem vomit;
    private bool waitTime = true;    
    public AudioClip vomitSound;

    void Start()
    {
        john = GameObject.FindWithTag("Player").transform;
        GetComponent<AudioSource>().clip = vomitSound;
    }

    void FixedUpdate()
    {
        Vector3 direction = transform.TransformDirection(Vector3.up);
        Debug.DrawRay(transform.position, direction * rayDistance, Color.yellow);

        if (Physics.Raycast(transform.position, direction, out hit, rayDistance))
        {
            if (hit.transform.gameObject.tag == "Player" && waitTime)
            {
               GetComponent<AudioSource>().Play();
                vomit.Play();
                john.SendMessage("Damage");
                // StartCoroutine runs damageJohn up to its first yield at once, so waitTime is
                // already false and the next physics step cannot deal damage again.
                StartCoroutine(damageJohn());
                
            }
        }        
    }

    IEnumerator damageJohn()
    {      
        waitTime = false;
        yield return new WaitForSeconds(2);
        waitTime = true;
    }
}
