//*==========================================================================================================*

/// <summary>
///     This script is for the positioning of JC after the fade
///
/// <name> Destination </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// After a scene opens, puts John at the gate he came through, or at the saved spot when a game is
/// being loaded.
/// </summary>
public class Destination : MonoBehaviour
{
    private GameObject John;            //John gameObject
    private GameObject destination;     //John destination
    private GameObject[] gates;         //array of sprites of the hospital
    private Raycast_pointer ray;        
    private FadeManager fad;    
    private string gate;                //the gate JC has pass before
    public AudioClip closeDoor;         //closing door
    public AudioClip closeBigDoor;      //closing big doorg
    private AudioSource audi;           //ref to audio component
    private NoDestroy nodestroy;        //for loading games stuff

    private void Start()
    {
        John = GameObject.FindGameObjectWithTag("Player");          //John in the scene
        fad = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<FadeManager>();
        gates = GameObject.FindGameObjectsWithTag("teleport");      //teleport point where JC has to pass
        gate = FadeManager.Gate;                                    //the gate around the level we need
        audi = GetComponent<AudioSource>();                         //get the audio
        nodestroy = GameObject.FindGameObjectWithTag("StatusGame").GetComponent<NoDestroy>();

        fad.Fade(null, false, 4.25f, true);                         //fade

        //If the user is loading an existing game
        if (nodestroy.LoadedGame)
        {
            //The spawning point of the game, is going to be the last one we saved
            John.transform.position = nodestroy.JohnPos.transform.position;
            // A loaded game ignores the gate entirely.
            John.transform.rotation = nodestroy.JohnPos.transform.rotation;
        }

        else
        {
            // The gate must equal the name of a teleport-tagged object exactly; if none matches,
            // John stays where the scene placed him.
            for (int i = 0; i < gates.Length; i++)          //The gates in the level
            {
                //Depending where we need to come back, there are going to be an object and a specific positon
                //The gates are different, to have diferent places to come back
                //When the level is loaded, every door done the "closing door sounds".
                if (gate == gates[i].name)
                {
                    //John receive the position and rotation
                    John.transform.position = gates[i].transform.position;
                    John.transform.rotation = gates[i].transform.rotation;

                    // Arriving in this room also sets the main camera's fog height and clears the
                    // shared dialog text.
                    if (gates[i].name == "Room_0F_principal")
                    {
                        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.GlobalFog>().height = 7f;

                        Text dialog = GameObject.Find("Dialogs").GetComponent<Text>();
                        dialog.text = string.Empty;
                        dialog.enabled = false;
                    }

                    //When JC exit from the main exit or from the safe room
                    if (gates[i].name == "Planta_principal" || gates[i].name == "Entrada_Hospital" 
                        || gates[i].name == "Salida_principal" || gates[i].name == "Morgue_01_subplanta" 
                        || gates[i].name == "Morgue_01" || gates[i].name == "Morgue_02_subplanta" ||
                        gates[i].name == "Morgue_02" || gates[i].name == "Morgue_03_subplanta" || 
                        gates[i].name == "Morgue_03")
                           
                    {
                        // These gates play the big door sound; the stairs and lift gates below
                        // play none, and every other gate plays the normal door.
                        audi.PlayOneShot(closeBigDoor, 1);      //close big door sound
                    }

                    else if (gates[i].name == "Escalera_principal" || gates[i].name == "Ascensor_principal"
                        || gates[i].name == "Primera_Planta" || gates[i].name == "Ascensor_sub")
                    {
                        //from the stairs or the elevators no sound 
                    }
                    //the regular ones like 'sickness room' are played
                    else
                    {
                        audi.PlayOneShot(closeDoor, 1);         //close sound
                    }
                }
            }
        }
        
        // Cleared after every scene start, so only the first scene after a load uses the saved
        // position.
        nodestroy.LoadedGame = false;                           //to the game is not loaded!
    }
}
