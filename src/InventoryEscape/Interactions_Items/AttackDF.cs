using UnityEngine;

public class AttackDF : MonoBehaviour
{
    
    //Audio Source
    private AudioSource audi;
    public AudioClip attack;

    //Call the var of JohnCowans
    private GameObject john;
    
    //It is Executed before first frame
    void Start()
    {
        //Call GameObject John
        john = GameObject.FindGameObjectWithTag("Player");
        //Call the clip of Audio
        audi=GetComponent<AudioSource>();
    }

    /// <summary>
    /// Every entry of a Player-tagged collider deals damage through SendMessage to the player found
    /// at Start and plays the attack clip.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //When the Collader is John, call the function of BarraVida
        if (other.tag == "Player")
        {
            john.SendMessage("Damage");
            audi.PlayOneShot(attack);
        }
    }
}
