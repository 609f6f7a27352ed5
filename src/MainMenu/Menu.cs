/*
 * Handles the main-menu buttons. Start stores the screen's current resolution in static fields and
 * loops the Main clip. It also caches the NewGame button, the NoDestroy component on the
 * StatusGame-tagged object and the SaveManager. NewGame destroys several scene manager objects by
 * name, fades to Town_1, locks its button, sets health to 100 and plays newGame once.
 * LoadGameButton calls load on both cached managers. LoadGame fades to a given scene with the same
 * audio swap and applies resWidth by resHeigth full-screen. NewGame and LoadGameButton rely on
 * references cached in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    
    public Color MyColor;
    
    private Button pressed;
    private Button pressed2;
    private FadeManager fad;
    
    private NoDestroy GameManager;

    private SaveManager saveManager;
   
    private GameObject StatusGameDestroy;

    private GameObject MEDeposit;
    private GameObject MEHospital;
    private GameObject MEInicio;
    private GameObject MEPath;
    private GameObject MEPrincipal;
    private GameObject MERoom0A;

    public AudioClip newGame;
    public AudioClip Main;

    public static int DefaultResolutionWidth;
    public static int DefaultResolutionHeigth;
    
    public int resWidth;
    public int resHeigth;

    AudioSource aud;
    
    void Start()
    {
        // These fields are static, so other classes can read the resolution recorded by the most
        // recent Menu Start without holding a reference to the menu.
        DefaultResolutionWidth = Screen.currentResolution.width;
        DefaultResolutionHeigth = Screen.currentResolution.height;
        
        GetComponent<AudioSource>().clip = Main;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().Play();
        
        //Getting new Game Button
        pressed = GameObject.Find("NewGame").GetComponent<Button>();
        
        //Recuperamos el script que tiene el PlayerStatus 
        StatusGameDestroy = GameObject.FindGameObjectWithTag("StatusGame");
        
        GameManager = StatusGameDestroy.GetComponent<NoDestroy>();

        saveManager = GameObject.Find("SaveManager").GetComponent<SaveManager>();

    }

    public void Exit()
    {
        Application.Quit();
    }
    
    public void NewGame()
    {
        
        // Each manager is looked up at click time, so the search reflects the scene as it is when
        // the button is pressed.
        MEDeposit = GameObject.Find("ManagerDeposit");
        Destroy(MEDeposit);
        MEHospital = GameObject.Find("ManagerEntradaHospital");
        Destroy(MEHospital);
        MEInicio = GameObject.Find("ManagerInicio");
        Destroy(MEInicio);
        MEPath = GameObject.Find("ManagerPath");
        Destroy(MEPath);
        MEPrincipal = GameObject.Find("ManagerPlantaPrincipal");
        Destroy(MEPrincipal);
        MERoom0A = GameObject.Find("ManagerRoom0A");
        Destroy(MERoom0A);
        
        fad = GameObject.Find("Canvas_Menu").GetComponent<FadeManager>();
        
        // FadeManager on Canvas_Menu performs the scene switch; this method does not load Town_1
        // itself.
        fad.Fade("Town_1",true,6.25f,true);
        
        // Making the button non-interactable stops further clicks on it from starting another fade
        // while the transition runs.
        pressed.interactable = false;

        // Health is a static value, so it is set to 100 here, whatever it held from earlier play.
        JohnCowans.BarraVida.Health = 100;
        
        // The clip stops and looping is turned off before the clip is swapped, so newGame plays
        // once instead of looping like Main.
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().clip = newGame;
        GetComponent<AudioSource>().Play();
    }

    public void LoadGameButton()
    {
        // The NoDestroy load runs before the SaveManager load.
        GameManager.Load();

        saveManager.loadManager();
    }

    public void Credits()
    {
        //Recuperamos el script que tiene el PlayerStatus 
        StatusGameDestroy = GameObject.FindGameObjectWithTag("StatusGame");
        // The Credits scene loads at once, with no fade.
        SceneManager.LoadScene("Credits");
    }
    public void LoadGame(string scene)
    {
        
       
        pressed2 = GameObject.Find("LoadGame").GetComponent<Button>();
        
        pressed2.interactable = false;
        
        fad = GameObject.Find("Canvas_Menu").GetComponent<FadeManager>();
        
       
        fad.Fade(scene,true,6.25f,true);
        
        // The AudioSource is taken from Canvas_Menu, not from this object.
        aud = GameObject.Find("Canvas_Menu").GetComponent<AudioSource>();
        
        aud.Stop();
        
        aud.loop = false;
        
        aud.clip = newGame;
        
        aud.Play();
        
        //Set the resolution initial
        Screen.SetResolution(resWidth,resHeigth, true);
    }
    
    
}
