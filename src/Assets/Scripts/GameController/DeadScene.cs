//*==========================================================================================================*

/// <summary>
///     This script will be use when John dies and write big letters
///
/// <name> DeadScene </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

namespace fades
{
    public class DeadScene : MonoBehaviour
    {
        private float velFade = 0.7f;       //velocity of the fade
        private float alpha;                //alpha variable
        private int size;                   //size of the letters
        private Text texto;                 //texto

        private void Start()
        {
            texto = GetComponentInChildren<Text>();
        }

        private void Update ()
        {
            //Transparency of the text progressive
            if (alpha < 1.03)
            {
                // At 0.7 per second the text takes about 1.5 seconds to pass 1.03; the alpha is
                // then no longer changed.
                alpha += velFade * Time.deltaTime;                  //velocity multiplied by deltaTime
                texto.color = new Color(texto.color.r, texto.color.g, texto.color.b, alpha);   //the text takes the alpha
            }
            // The 1.03 threshold lies above full opacity, so growth starts only after the fade.
            // The font grows one point per frame, from 0 to 599, so its speed depends on frame
            // rate.
            if (alpha >= 1.03 && size < 600)                        //the groth of the letters
            {
                texto.text = "J o h n  i s  d e a d...";            //the text itself
                texto.fontSize = size;                              //the size
                size++;                                             //grows from 0 to 600
            }
        }
    }
} //class DeadScene
