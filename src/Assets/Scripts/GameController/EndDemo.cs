//*==========================================================================================================*

/// <summary>
///     This script manages the end of the demo
///
/// <name> EndDemo </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

public class EndDemo : MonoBehaviour
{
    private float alpha;                //alpha component
    private int size;                   //size of the letters
    private Image texto;                //text on the canvas
    private FadeManager fad;            //fades

    private float velFade = 8;          //velocity of the fade

    private void Start()                //set all the references
    {
        texto = GetComponentInChildren<Image>();
        alpha = 0;
        fad = GameObject.Find("EndOfdemo").GetComponent<FadeManager>();
    }

    private void Update()
    {
        //A progressive increased in the change of alpha to put nice fade out
        if(alpha < 1.03)
        {
            // At 8 per second alpha passes 1.03 in about 0.13 seconds; here it only acts as a
            // timer and is never drawn.
            alpha += velFade * Time.deltaTime;      //velocity of the fadeout and correlation with the deltaTime
        }

        //Outfit the lettters were we want to have the "THE END" texture increasing size
        if (alpha >= 1.03 && size < 1600)   
        {
            texto.rectTransform.sizeDelta = new Vector2(size, size);
            // Steps of 4 from 0 land exactly on 1600 after 400 frames, which the equality check
            // below relies on.
            size = size + 4;                                            //size of the letters
        }

        //If the letters have reach the maximun, we are going to the main menu
        if (size == 1600)
        {
            fad.Fade( "MainMenu", true, 3f, true);              //level the game is going to
            // Pushing size past 1600 starts the fade only once and stops the growth.
            size = 1700;                                        //force to go to the "Menu"
        } 
    }
}
