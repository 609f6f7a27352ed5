/*
 * Controls a chasing enemy: a range trigger calls RangeEnter, RangeStay and RangeExit to greet the
 * player, follow them and stop. Each frame, a short forward ray switches the attack animation on
 * when it touches a living player. On the object named SURGEON, it also toggles the AttackSurgeon
 * object so that it is active only while attacking.
 */
using UnityEngine;
using UnityEngine.AI;
using JohnCowans;

namespace enemies
{
    public class InterceptJohn : MonoBehaviour
    {

        private static readonly int enemy_Attack = Animator.StringToHash("attack");
        private static readonly int enemy_Walk = Animator.StringToHash("walk");

        NavMeshAgent enemy;
        private GameObject john;
        private Animator Anim;
        RaycastHit hit;
        float rayDistance = 0.5f;
        private Vector3 point;
        public AudioClip voice;
        private AudioSource audioIntercept;
        private StatusJohn statusJohn;

        private GameObject SurgeonAttack;



        // Start is called before the first frame update
        void Start()
        {
            enemy = GetComponent<NavMeshAgent>();
            john = GameObject.FindGameObjectWithTag("Player");
            Anim = GetComponent<Animator>();
            statusJohn = john.GetComponent<StatusJohn>();
            audioIntercept = GetComponent<AudioSource>();
            // GameObject.Find returns only active objects, so AttackSurgeon has to be active when
            // this runs; the SURGEON case then hides it until an attack.
            SurgeonAttack = GameObject.Find("AttackSurgeon");

            if (name == "SURGEON")
            {
                SurgeonAttack.SetActive(false);
            }
        }

        void Update()
        {
            Vector3 direction = transform.TransformDirection(Vector3.forward);
            Debug.DrawRay(transform.position, direction * rayDistance, Color.red);


            // A miss, a hit on something other than the player, or a dead player all take the else
            // branch.
            if (Physics.Raycast(transform.position, direction, out hit, rayDistance)
                && hit.transform.gameObject.tag == "Player" && statusJohn.Jdead == false)
            {
                Anim.SetBool(enemy_Attack, true);
                if(name == "SURGEON")
                {
                    SurgeonAttack.SetActive(true);
                } 
            }
            else
            {
                Anim.SetBool(enemy_Attack, false);
                if (name == "SURGEON")
                {
                    SurgeonAttack.SetActive(false);
                }

            }

        }

        public void RangeEnter()
        {
            {
                audioIntercept.PlayOneShot(voice, 1f);
                Handheld.Vibrate();
            }
        }



        public void RangeStay()
        {
            if (!statusJohn.Jdead)
            {
                enemy.SetDestination(john.transform.position);
                Anim.SetBool(enemy_Walk, true);

            }
            else
            {
                Anim.SetBool(enemy_Walk, false);

            }
         
            // The target's y is set to this object's height so that LookAt turns only about the
            // vertical axis.
            if (john != null)
            {
                point = john.transform.position;
                point.y = transform.position.y;
                transform.LookAt(point);
            }
        }

        public void RangeExit()
        {
            // Setting the destination to the agent's own simulated position halts it where it
            // stands.
            enemy.SetDestination(enemy.nextPosition);
            Anim.SetBool(enemy_Walk, false);
        }
           
    }
}
