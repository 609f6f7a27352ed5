/*
 * Scene-select buttons: Road fades to Inicio_0 and Hospital fades to Entrada_Hospital, both
 * through the FadeManager that Start finds on CanvasSceneMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScene : MonoBehaviour
{

    private FadeManager fade;
    
    void Start()
    {
        fade = GameObject.Find("CanvasSceneMenu").GetComponent<FadeManager>();
    }

    public void Road()
    {
        fade.Fade("Inicio_0",true,3.25f,true);
    }

    public void Hospital()
    {
        fade.Fade("Entrada_Hospital",true,3.25f,true);
    }

}
