using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnMenu : MonoBehaviour
{
    private GameObject StatusGameDestroy;

    /// <summary>
    /// Loads MainMenu straight after the StatusGame object is destroyed; if none is tagged, Find
    /// returns null.
    /// </summary>
    public void returnMenu()
    {
        //Recuperamos el script que tiene el PlayerStatus 
        StatusGameDestroy = GameObject.FindGameObjectWithTag("StatusGame");
        //Se destroy el gameObject ya que sino lo utilizariamos en la escena y este haria spam ya que se ejecuta en cada escena.
        Destroy(StatusGameDestroy);
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Opens the link in the system browser.
    /// </summary>
    public void facebook()
    {
        Application.OpenURL("https://www.facebook.com/examplestudio/");
    }

    public void twitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio?lang");
    }

    public void insta()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/?hl=es");
    }

    public void web()
    {
        Application.OpenURL("http://game.example/");
    }

    public void mail()
    {
        Application.OpenURL("");
    }

}
