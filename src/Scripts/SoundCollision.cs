/*
 * Plays this object's AudioSource each time it collides with anything.
 */
using UnityEngine;

public class SoundCollision : MonoBehaviour
{
    
    private AudioSource aud;
    void Awake()
    {
        aud = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        aud.Play();
    }
    
}
