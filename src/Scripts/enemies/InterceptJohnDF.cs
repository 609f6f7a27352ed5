/*
 * Chase and attack logic for an enemy with a NavMeshAgent. Each frame it casts a 0.65-unit ray
 * forward; if the ray hits the player and StatusJohn.Jdead is false, it fires the attack triggers.
 * It also turns to face the player on the horizontal plane. RangeInterceptorDF calls the three
 * Range methods: entering plays the voice clip and vibrates, staying chases the player with the
 * walk animation while he is alive, and leaving halts the agent.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;
using JohnCowans;

namespace enemies
{
    public class InterceptJohnDF : MonoBehaviour
    {
        
        private NavMeshAgent enemy;
        private GameObject john;

        /// <summary>
        /// The parameter hashes are computed once and shared by every instance, so string lookups
        /// are avoided each frame.
        /// </summary>
        private static readonly int enemy_Attack = Animator.StringToHash("attack");
        private static readonly int enemy_Walk = Animator.StringToHash("walk");
        private static readonly int enemy_Attack2 = Animator.StringToHash("attack2");
        private static readonly int end_Attack = Animator.StringToHash("endAttack");

        private Animator Anim;

        private RaycastHit hit;
        private Vector3 point;

        private float rayDistance = 0.65f;

        public AudioClip voice;
        public AudioClip exitRange;
        
        private AudioSource audioIntercept;

        private StatusJohn statusJohn;
        
        // Start is called before the first frame update
        void Start()
        {
            enemy = GetComponent<NavMeshAgent>();
            john = GameObject.FindGameObjectWithTag("Player");
            Anim = GetComponent<Animator>();
            statusJohn = john.GetComponent<StatusJohn>();
            audioIntercept = GetComponent<AudioSource>();

        }

        // Update is called once per frame
        void Update()
        {
            
            //RayCast to a collision
            
            Vector3 direccion = transform.TransformDirection(Vector3.forward);
            
            Debug.DrawRay(transform.position, direccion * rayDistance, Color.red);

            if (Physics.Raycast(transform.position, direccion, out hit, rayDistance))
            {
                
                // The ray must hit a Player-tagged collider at close range, 0.65 units ahead along
                // the enemy's forward axis.
                if (hit.transform.gameObject.CompareTag("Player") && !statusJohn.Jdead)
                {
                    
                    
                    // All three triggers are set in the same frame, and again on every later frame
                    // while the ray keeps hitting the living player.
                    Anim.SetTrigger(enemy_Attack);
                    Anim.SetTrigger(enemy_Attack2);
                    Anim.SetTrigger(end_Attack);
                    
                    
                }
                
            }
            else
            {
                // This runs only when the ray hits nothing; a hit on anything other than the
                // player leaves the animator parameters unchanged.
                Anim.SetBool(enemy_Attack, false);
            }
            
            if (john != null)
            {
                point = john.transform.position;
                // Flattening the target's height keeps LookAt a pure turn around the vertical
                // axis. Example: with the player at y 1.8 and the enemy at y 0, the target becomes
                // y 0, so the enemy does not tilt.
                point.y = transform.position.y;
                transform.LookAt(point);
            }

        }


        public void RangeEnter()
        {
            audioIntercept.PlayOneShot(voice);
            // Handheld.Vibrate has an effect only on devices that support vibration.
            Handheld.Vibrate();
        }

        public void RangeStay()
        {
        
            if (!statusJohn.Jdead)
            {
                
                // This is called on every trigger-stay step, so the destination keeps following
                // the player's current position.
                enemy.SetDestination(john.transform.position);
                Anim.SetBool(enemy_Walk, true);
                
                
            }
            else
            {
                Anim.SetBool(enemy_Walk,false);
            }
        
        }

        public void RangeExit()
        {
            // The destination is set to the agent's own simulated position, so it stops where it
            // stands instead of finishing the chase.
            enemy.SetDestination(enemy.nextPosition);
            Anim.SetBool(enemy_Walk, false);
        }
        



    }
}
