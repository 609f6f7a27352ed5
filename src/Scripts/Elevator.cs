/*
 * Runs the elevator panel. The static FloorState keeps the last floor travelled to (0, -1 or -2)
 * across scene loads. A floor button for a different floor hides the panel, plays the engine
 * sound, turns on camera shake, records the floor, and fades to that floor's scene after five
 * seconds. Pressing the current floor fades at once. button_1 and button_3 only show a message
 * that clears after 2.3 seconds. Awake caches the panel text and Start finds the FadeManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Elevator : MonoBehaviour
{
  private Text infoText;
  private GameObject panelMando;
  public AudioClip engine;
  private AudioSource Ascensor;

  /// <summary>
  /// This is static, so it survives the scene reloads the buttons trigger; it starts at 0.
  /// </summary>
  public static int FloorState = 0;

  private CameraShake cam;
  
  private string escena;

  private FadeManager fad;
  
  private void Awake()
  {
    Ascensor = GetComponent<AudioSource>();
    
    panelMando = GameObject.Find("Control_Ascensor");

    infoText = panelMando.GetComponentInChildren<Text>();
  }

  private void Start()
  {
    cam = GetComponent<CameraShake>();
    // Shake stays off until a ride starts; each ride branch below turns it on.
    cam.enabled = false;

    fad = GameObject.Find("FadeManager").GetComponent<FadeManager>();
  }
  
  public void button_3()
  {
    infoText.color = Color.white;
    
    infoText.text = "..It seems that this floor does not rise..!!";

    StartCoroutine(DialogoPiso());
  }
  
  public void button_1()
  {
    infoText.color = Color.white;
    
    infoText.text = "It does not work!!";

    StartCoroutine(DialogoPiso());
    
  }

  public void button_0()
  {
    // Example: with FloorState at -1, button_0 takes the ride branch and sets the state to 0;
    // pressing button_0 again then takes the else branch and fades right away.
    if (FloorState != 0)
    {
      panelMando.SetActive(false);
      
      Ascensor.PlayOneShot(engine);

      FloorState = 0;

      cam.enabled = true;

      // `escena` must be set before sceneLoad starts, because the coroutine reads it only after
      // its five-second wait.
      escena = "Ascensor_principal";

      NoDestroy.estadojuego.LoadScena("Ascensor_principal");
      
      StartCoroutine(sceneLoad());

    }
    else
    {
      NoDestroy.estadojuego.LoadScena("Ascensor_principal");
      
      fad.Fade("Ascensor_principal",true,1.25f,true);
    }
  }

  public void button_b1()
  {
    if (FloorState != -1)
    {
      panelMando.SetActive(false);
      
      Ascensor.PlayOneShot(engine);

      FloorState = -1;

      cam.enabled = true;

      escena = "Ascensor_sub";
      
      NoDestroy.estadojuego.LoadScena("Ascensor_sub");
      
      StartCoroutine(sceneLoad());
    }
    else
    {
      NoDestroy.estadojuego.LoadScena("Ascensor_sub");
      
      fad.Fade("Ascensor_sub",true,1.25f,true);
    }
  }

  public void button_b2()
  {
    if (FloorState != -2)
    {
      panelMando.SetActive(false);
      
      Ascensor.PlayOneShot(engine);

      FloorState = -2;

      cam.enabled = true;

      escena = "Ascensor_deposit";
      
      NoDestroy.estadojuego.LoadScena("Ascensor_deposit");

      StartCoroutine(sceneLoad());
    }
    else
    {
      NoDestroy.estadojuego.LoadScena("Ascensor_deposit");
      
      fad.Fade("Ascensor_deposit",true,1.25f,true);
    }
  }

  IEnumerator sceneLoad()
  {
    yield return new WaitForSeconds(5.0f);

    fad.Fade(escena,true,2.25f,true);
  }

  IEnumerator DialogoPiso()
  {
    yield return new WaitForSeconds(2.3f);

    // If two message buttons are pressed within 2.3 seconds, the first coroutine clears the newer
    // message early.
    infoText.text = null;
  }
}
