//*==========================================================================================================*

/// <summary>
///     This script allows us to make fluently the transition between level/alpha things and we 
///     are not going to destroy some useful item- then it destroy it
///
/// <name> borrar </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Survives scene loads and shows a float as text.
/// </summary>
public class borrar : MonoBehaviour
{
    private Text texto;                 //For the back to transparent

    private void Awake()
    {
        texto = GetComponentInChildren<Text>();     //search the text component

        // Passing the component keeps its whole GameObject alive; it must be a root object for
        // this to work.
        DontDestroyOnLoad(this);
    }

    public void alphata (float alpha)
    {
        texto.text = alpha.ToString();              //show the alpha as text
    }
} //class borrar
