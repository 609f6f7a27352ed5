//*==========================================================================================================*

/// <summary>
///     This script keeps the status of the game between levels, and saves and loads it
///
/// <name> NoDestroy </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

public class NoDestroy : MonoBehaviour
{
    public static NoDestroy estadojuego;    //the status of the game
    public static bool endDoor;             //the Ending door is open
    public bool LoadedGame;                 //a saved game was loaded
    public Transform JohnPos;               //where John was saved

    private void Awake()
    {
        if (estadojuego != null)            //the status is kept from an earlier visit to this scene
        {
            // Only the first instance lives on; a later copy, with whatever it was set up with, is
            // destroyed.
            Destroy(gameObject);
            return;
        }
        estadojuego = this;
        // JohnPos is built at run time as a child, so it lasts across scene loads with this object
        // and only holds a saved pose.
        JohnPos = new GameObject("JohnPos").transform;
        JohnPos.parent = transform;         //kept with this object
        DontDestroyOnLoad(gameObject);
    }

    //Save the game in the level, with John's place and health
    public void LoadScena(string escena)
    {
        // Needs an object tagged Player in the open scene.
        Transform john = GameObject.FindGameObjectWithTag("Player").transform;

        PlayerPrefs.SetString("Scene", escena);
        PlayerPrefs.SetFloat("PosX", john.position.x);
        PlayerPrefs.SetFloat("PosY", john.position.y);
        PlayerPrefs.SetFloat("PosZ", john.position.z);
        // The four raw quaternion parts are stored, not Euler angles; Load rebuilds the same
        // quaternion from them.
        PlayerPrefs.SetFloat("RotX", john.rotation.x);
        PlayerPrefs.SetFloat("RotY", john.rotation.y);
        PlayerPrefs.SetFloat("RotZ", john.rotation.z);
        PlayerPrefs.SetFloat("RotW", john.rotation.w);
        PlayerPrefs.SetInt("Health", JohnCowans.BarraVida.Health);
        PlayerPrefs.Save();
    }

    //Read the saved game back, if there is one
    public void Load()
    {
        // Only the Scene key is checked; the other keys are taken as written with it by LoadScena,
        // and a missing one reads as 0.
        if (PlayerPrefs.HasKey("Scene"))
        {
            JohnPos.position = new Vector3(PlayerPrefs.GetFloat("PosX"), PlayerPrefs.GetFloat("PosY"), PlayerPrefs.GetFloat("PosZ"));
            JohnPos.rotation = new Quaternion(PlayerPrefs.GetFloat("RotX"), PlayerPrefs.GetFloat("RotY"), PlayerPrefs.GetFloat("RotZ"), PlayerPrefs.GetFloat("RotW"));
            JohnCowans.BarraVida.Health = PlayerPrefs.GetInt("Health");
            LoadedGame = true;
        }
    }
} //class NoDestroy
