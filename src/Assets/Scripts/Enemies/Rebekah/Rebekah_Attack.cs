/*
 * Moves Rebekah: each frame she turns to face the player, and she walks toward them on the NavMesh
 * while RangeRebekah reports them in range and alive. She stops when they leave. Her own trigger
 * sends a Damage message to the player on contact and again after every 2 seconds of continued
 * contact, while playing the attack animation.
 */
using JohnCowans;
using UnityEngine;
using UnityEngine.AI;

namespace enemies
{
    public class Rebekah_Attack : MonoBehaviour
    {
        NavMeshAgent enemy;
        Transform john;
        private Animator Anim;
        private float timer;
        float rayDistance = 0.9f;
        RaycastHit hit;
        private Vector3 point;
        public AudioClip voice;
        public AudioClip walking;

        private AudioSource audioRebeckah;

        private StatusJohn statusJohn;

        void Start()
        {

            enemy = GetComponent<NavMeshAgent>();
            john = GameObject.FindWithTag("Player").transform;
            Anim = GetComponent<Animator>();
            statusJohn = john.GetComponent<StatusJohn>();            
            audioRebeckah = GetComponent<AudioSource>();


        }

        // Update is called once per frame
        void Update()
        {

            point = john.position;
            // Setting the target to her own height keeps the turn about the vertical axis only.
            point.y = transform.position.y;
            transform.LookAt(point);

        }
        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                // SendMessage calls every method named Damage on the player's components.
                john.SendMessage("Damage");
            }
        }
        void OnTriggerStay(Collider other)
        {
            if (other.tag == "Player")
            {
                enemy.SetDestination(john.position);
                Anim.SetBool("attack", true);
                timer += Time.deltaTime;

                // At 60 frames per second, deltaTime is about 0.0167, so the repeat damage arrives
                // roughly 121 frames after the timer starts. The timer is not cleared on exit, so
                // a later contact resumes from the leftover count.
                if (timer > 2f)
                {
                    john.SendMessage("Damage");
                    timer = 0f;
                }
            }
        }
        void OnTriggerExit(Collider other)
        {
            if (other.tag == "Player")
            {
                enemy.SetDestination(enemy.nextPosition);
                Anim.SetBool("attack", false);
            }
        }

        public void RangeEnter()
        {
            {
                audioRebeckah.PlayOneShot(voice, 0.8f);
            }
        }



        public void RangeStay()
        {
            if(!statusJohn.Jdead)
            {
                enemy.SetDestination(john.position);
                Anim.SetBool("walk", true);

            }
            else
            {
                Anim.SetBool("walk", false);
            }
            
        }

        public void RangeExit()
        {
            enemy.SetDestination(enemy.nextPosition);
            Anim.SetBool("walk", false);
        }

    }
}
