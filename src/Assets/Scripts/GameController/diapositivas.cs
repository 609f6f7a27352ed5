//*==========================================================================================================*

/// <summary>
///     This script show a compilation of pictures
///
/// <name> diapositivas </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slideshow that loads Resources/Sprites/1 to 16 and shows each for two seconds.
/// </summary>
public class diapositivas : MonoBehaviour
{
    private Image dip;          //canvas image variable
    private int foto = 1;       //counter
    private void Start ()
    {
        dip = GetComponent<Image>();                //image
        StartCoroutine(diapos());                   //corroutine
    }

    private IEnumerator diapos ()               //the fotos where we see is a compilation
    {
        // Resources.Load returns null for a missing name, which leaves the Image with no sprite.
        dip.sprite = Resources.Load<Sprite>("Sprites/" + foto);         //load the sprite depending the string
        yield return new WaitForSeconds(2f);                            //wait 2 seconds to change the sprite image 
        foto++;
        //there are 16 images and every 2 seconds, the pictures are changed
        if (foto == 17)
        {
        }
        else
        {
            // Each run starts the next; after sprite 16 the counter reaches 17, the chain ends,
            // and the last picture stays on screen.
            StartCoroutine(diapos());               //once is finished, we recall this corroutine
        }
    }
} //class diapositivas
