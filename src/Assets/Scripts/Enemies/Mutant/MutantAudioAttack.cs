/*
 * Trigger on the player's approach that makes the MutantState on the object named MUTANT play its
 * attack voice clip once.
 */
using UnityEngine;

public class MutantAudioAttack : MonoBehaviour
{
    private MutantState VoiceAttack;

    private void Start()
    {
        VoiceAttack = GameObject.Find("MUTANT").GetComponent<MutantState>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            VoiceAttack.AttackVoice();
        }
    }

}
