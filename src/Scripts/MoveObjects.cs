/*
 * Plays the assigned clip while the Rigidbody moves faster than 0.01 units per second and stops it
 * once the body settles. While the clip is already playing, Play is skipped, so it does not
 * restart each frame.
 */
using UnityEngine;

public class MoveObjects : MonoBehaviour
{
    public AudioClip sound;
    
    private Rigidbody rig;
    private AudioSource aud;
    
    private void Start()
    {
        aud = GetComponent<AudioSource>();
        aud.clip = sound;
        rig = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (rig.velocity.magnitude > .01f)
        {
            if (aud.isPlaying)
            {
                
            }
            else
            {
                aud.Play();
            }
        }
        else
        {
            aud.Stop();
        }
    }
}
