//*==========================================================================================================*

/// <summary>
///     This script is for the sickness's animation
///
/// <name> InterceptJohn_Sickness </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using JohnCowans;
using UnityEngine;
using UnityEngine.AI;

namespace enemies
{
    public class InterceptJohn_Sickness : MonoBehaviour
    {
        //Animation
        private static readonly int enemy_Attack = Animator.StringToHash("attack");     
        private static readonly int enemy_Walk = Animator.StringToHash("walk");         
        private static readonly int enemy_Scream = Animator.StringToHash("Scream");     
        private static readonly int enemy_Idle = Animator.StringToHash("Idle");         

        //For NavMesh
        private NavMeshAgent enemy;     
        private GameObject john;        
        
        //Animator
        private float rayDistance = 0.5f;       //the lenght of the ray
        private Animator Anim;                  //animation
        private RaycastHit hit;                 //the impact when the ray colides
        private Vector3 point;                  //for positioning

        //Sound
        public AudioClip scream;        //sound to interact with John
        private AudioSource audioIntercept;     //reproduce the sounds

        //Bool
        private bool finalScream;       

        private StatusJohn statusJohn;  //To check if John cowans is dead


        private void Start()
        {
            enemy = GetComponent<NavMeshAgent>();               //navegation
            john = GameObject.FindWithTag("Player");            //search the player in the scene
            Anim = GetComponent<Animator>();                    //animator component
            statusJohn = john.GetComponent<StatusJohn>();       //search the script from John to interact
            audioIntercept = GetComponent<AudioSource>();       //To hear again the sound
        }

        private void Update()
        {
            Vector3 fwd = transform.TransformDirection(Vector3.forward);    //where is going to be the ray shooted

            Debug.DrawRay(transform.position, fwd*rayDistance, Color.red);

            //draw the ray in the scene
            // if this the ray hit something
            //and check if what the ray is colliding is the player
            if (Physics.Raycast(transform.position, fwd, out hit, rayDistance)
                && hit.transform.gameObject.tag == ("Player")&& !statusJohn.Jdead)
            {
                Anim.SetBool(enemy_Attack, true);//change the animation to an attack
            }
            else
            {
                Anim.SetBool(enemy_Attack, false);  //and return to idle again
            }
        }
        
        //when John enter in the sphere
        public void RangeEnter ()
        {
            StartCoroutine(endFrame());             //I use the coroutine because i need to wait a time for the animation
            //The sound is played
            audioIntercept.PlayOneShot(scream, 1);

#if UNITY_ANDROID
            Handheld.Vibrate();             //mobile vibration
#endif
        }
        private IEnumerator endFrame ()     //this coroutine is needed for the endless scream
        {
            Anim.SetTrigger(enemy_Scream);
            yield return new WaitForSeconds(2.23f);
            finalScream = true;
        }

        //If he stay in the sphere - it keeps running
        public void RangeStay()
        {
            //As long as John is alive the monster is going to run
            if (!statusJohn.Jdead && finalScream)
            {                           
                enemy.SetDestination(john.transform.position);
                Anim.SetBool(enemy_Walk, true);
            }
            else
            {
                Anim.SetBool(enemy_Walk, false);
                finalScream = false;
            }
            //To look towards to player
            if (john != null)
            {
                point = john.transform.position;
                point.y = transform.position.y;
                transform.LookAt(point);
            }
        }
        
        //When John exit the sphere
        public void RangeExit ()
        {
            enemy.SetDestination(enemy.nextPosition);       
            Anim.SetTrigger(enemy_Idle);                    //back to idle position
            finalScream = false;
        }
    }
} //class InterceptJohn_Sickness
