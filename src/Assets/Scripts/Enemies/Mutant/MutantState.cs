/*
 * Main state of the mutant: it faces and chases the player while RangeMutant reports them inside
 * its range trigger, and it plays the attack animation when a short forward ray touches a living
 * player. It loses health when hit by a Tube-tagged collider. Health starts at 100 and drops 20
 * per hit, and further non-lethal hits are ignored for 3 seconds after each one. Death stops the
 * chase, removes the range and voice triggers and colliders, enables the JohnCorpse trigger and,
 * one second later, hands off to DissolveMutant.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using JohnCowans;
using UnityEngine.UI;
using enemies;

public class MutantState : MonoBehaviour
{
    private static readonly int enemy_Attack = Animator.StringToHash("attack");
    private static readonly int enemy_Walk = Animator.StringToHash("walk");

    private static readonly int idle = Animator.StringToHash("idle");
    private static readonly int scream = Animator.StringToHash("scream");

    private static readonly int dead = Animator.StringToHash("dead");
    private static readonly int damage = Animator.StringToHash("damage");
    private static readonly int jump = Animator.StringToHash("jump");

    RaycastHit hit;
    float rayDistance = 0.85f;
    private Animator Anim;
    StatusJohn statusJohn;
    private Transform john; //position of the player.
    private Vector3 point;

    NavMeshAgent enemy;
    public AudioClip voice;
    public AudioClip voiceAttack;
    public AudioClip damageAU;
    public AudioClip deadAU;

    private AudioSource audioIntercept;

    private bool postAttack;
    private Transform station;
    public ParticleSystem Damaged;
    /// <summary>
    /// At 20 per hit, health goes 80, 60, 40 and 20 after four hits, and the fifth hit meets the
    /// &lt;= 0 test and kills.
    /// </summary>
    private int currentHealth = 100;
    private bool ReceiveDamage;
    private bool isDead;
    private DissolveMutant dissolveM;
    private GameObject rango;
    private BoxCollider JohnCorpse;




    // Start is called before the first frame update
    void Start()
    {
        john = GameObject.FindWithTag("Player").transform;
        statusJohn = john.GetComponent<StatusJohn>();
        audioIntercept = GetComponent<AudioSource>();
        enemy = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animator>();
        station = GameObject.Find("station").GetComponent<Transform>();

        Anim.SetBool(idle, true);
        Anim.SetBool(scream, true);

        rango = GameObject.Find("rangeMutant");
        // GameObject.Find returns only active objects, so DissolveJohnCorpse must be active at
        // start even though its BoxCollider stays disabled until death.
        JohnCorpse = GameObject.Find("DissolveJohnCorpse").GetComponent<BoxCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, direction * rayDistance, Color.red);

        // A miss, any hit that is not the player, or a dead player all clear the attack flag.
        if (Physics.Raycast(transform.position, direction, out hit, rayDistance)
            && hit.transform.gameObject.tag == "Player" && statusJohn.Jdead == false)
        {
            Anim.SetBool(enemy_Walk, false);
            Anim.SetBool(scream, false);
            Anim.SetBool(enemy_Attack, true);
            Anim.SetBool(idle, true);
        }
        else
        {
            Anim.SetBool(enemy_Attack, false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Tube")
        {
            mutantDamage();
        }
    }
    public void AttackVoice()
    {
        audioIntercept.PlayOneShot(voiceAttack, 1f);
    }



    private void mutantDamage()
    {
        // The death check runs before the ReceiveDamage cooldown is consulted, so a killing hit
        // lands even inside the 3-second window.
        if (currentHealth - 20 <= 0)
        {
            Damaged.Play();
            audioIntercept.PlayOneShot(deadAU, 1f);
            Dead();
        }
        else if (!ReceiveDamage)
        {
            currentHealth = currentHealth - 20;
            Anim.SetTrigger(damage);
            Damaged.Play();
            audioIntercept.PlayOneShot(damageAU, 1f);
            // StartCoroutine runs receibe up to its first yield immediately, so ReceiveDamage is
            // already true before this method returns.
            StartCoroutine(receibe());
        }
    }
    IEnumerator receibe()
    {
        ReceiveDamage = true;
        yield return new WaitForSeconds(3);
        ReceiveDamage = false;
    }

    void MutantDead()
    {
        Anim.SetTrigger(dead);
    }




    public void RangeEnter()
    {
        audioIntercept.PlayOneShot(voice, 1f);
        // Handheld.Vibrate has an effect only on mobile devices.
        Handheld.Vibrate();
    }

    public void RangeStay()
    {
        if (statusJohn.Jdead == false)
        {
            // After death, isDead stops the chase, but the facing step below still runs while the
            // player lives.
            if (!isDead)
            {
                enemy.SetDestination(john.position);
                Anim.SetBool(idle, false);
                Anim.SetBool(enemy_Walk, true);
            }
            if (john != null)
            {
                point = john.position;
                point.y = transform.position.y;
                transform.LookAt(point);
            }
        } 
    }

    public void RangeExit()
    {

    }

    IEnumerator dissolve()
    {
        yield return new WaitForSeconds(1.0f);
        dissolveM = GetComponent<DissolveMutant>();
        dissolveM.Dissolved();
    }

    private void Dead()
    {
        Anim.SetTrigger(dead);
        // The dissolve begins only after the coroutine's one-second wait, which gives the dead
        // animation time to play; isDead is set in this same frame.
        StartCoroutine(dissolve());
        isDead = true;
        Destroy(rango);
        Destroy(GameObject.Find("VoiceAttack"));
        Destroy(GameObject.Find("rangeMutant"));
        Destroy(GetComponent<SphereCollider>());
        Destroy(GetComponentInChildren<CharacterController>());

        JohnCorpse.enabled= true;

    }

    private void Damage()
    {
        Anim.SetTrigger(damage);
    }
}
