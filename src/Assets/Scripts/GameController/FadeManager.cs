//*==========================================================================================================*

/// <summary>
///     This script fades the screen in and out, and takes the game to the next level
///
/// <name> FadeManager </name>
/// </summary>
//*==========================================================================================================*

using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour
{
    public static string Gate;          //the gate JC has pass, Destination puts him there
    public Image black;                 //the black image of the canvas

    //fadeOut: to black and then the level, if not: from black
    public void Fade(string destino, bool fadeOut, float time, bool escena)
    {
        if (fadeOut)
        {
            Gate = destino;
        }
        StartCoroutine(Fading(destino, fadeOut, time, escena));
    }

    private IEnumerator Fading(string destino, bool fadeOut, float time, bool escena)
    {
        float alpha = fadeOut ? 0 : 1;
        float step = fadeOut ? 1 / time : -1 / time;

        while (fadeOut ? alpha < 1 : alpha > 0)
        {
            alpha = Mathf.Clamp01(alpha + step * Time.deltaTime);
            black.color = new Color(0, 0, 0, alpha);
            yield return null;
        }

        if (fadeOut)
        {
            //a door leads to the level that its name tells, a scene is itself
            SceneManager.LoadScene(escena ? destino : Level(destino));
        }
    }

    private static string Level(string door)
    {
        if (door.EndsWith("_principal"))
        {
            return "Planta_principal";
        }
        if (door.EndsWith("_subplanta"))
        {
            return "Sub_PLanta";
        }
        if (door.EndsWith("_Primera"))
        {
            return "Primera_Planta";
        }
        return door;
    }
} //class FadeManager
