/*
 * Drives a mutant that stays idle and screaming for 9.26 seconds, then chases the player across
 * the NavMesh while turning to face them. It plays its attack animation when a short forward ray
 * touches a living player. Range is set only by the activeRange coroutine and gates the chase; it
 * is never cleared in this class, and a dead player switches the animator back to idle and scream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using JohnCowans;

public class Mutant : MonoBehaviour
{
    private static readonly int enemy_Attack = Animator.StringToHash("attack");
    private static readonly int enemy_Walk = Animator.StringToHash("walk");


    private static readonly int idle = Animator.StringToHash("idle");
    private static readonly int scream = Animator.StringToHash("scream");



    RaycastHit hit;
    float rayDistance = 1.2f;
    private Animator Anim;
    StatusJohn statusJohn;
    private Transform john; //position of the player.
    private Vector3 point;

    NavMeshAgent enemy;
    public AudioClip voice;
    private AudioSource audioIntercept;

    private bool Range;

    // Start is called before the first frame update
    void Start()
    {
        john = GameObject.FindWithTag("Player").transform;
        statusJohn = john.GetComponent<StatusJohn>();
        audioIntercept = GetComponent<AudioSource>();
        enemy = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animator>();

        Range = false;
        Anim.SetBool(idle, true);
        Anim.SetBool(scream, true);

        StartCoroutine(activeRange());

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, direction * rayDistance, Color.red);

        // A hit on anything other than a living player leaves the attack flag as it was; only a
        // complete miss clears it.
        if (Physics.Raycast(transform.position, direction, out hit, rayDistance))
        {
            if (hit.transform.gameObject.tag == "Player" && statusJohn.Jdead == false)
            {
                Anim.SetBool(enemy_Attack, true);
                // This starts a fresh 9.26-second coroutine on every frame the ray touches the
                // player, and each one only sets Range to true again.
                StartCoroutine(activeRange());

            }
        }
        else
        {
            Anim.SetBool(enemy_Attack, false);
        }

        if (Range)
        {
            if (statusJohn.Jdead == false)
            {
                enemy.SetDestination(john.position);
                Anim.SetBool(enemy_Walk, true);
                
                if (john != null)
                {
                    point = john.position;
                    // Setting the target to this object's height keeps LookAt to a turn about the
                    // vertical axis, so the mutant does not pitch up or down.
                    point.y = transform.position.y;
                    transform.LookAt(point);
                }
            }
            else
            {
                Anim.SetBool(enemy_Walk, false);
                Anim.SetBool(idle, true);
                Anim.SetBool(scream, true);
            }
            
        }


    }

    IEnumerator activeRange()
    {
        yield return new WaitForSeconds(9.26f);
        Range = true;
    }

}
