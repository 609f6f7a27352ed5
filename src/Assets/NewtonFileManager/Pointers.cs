/*
 * Turns a tap on the on-screen pointer into the action for whatever the Raycast_pointer is aiming
 * at: ray.icon picks the kind of interaction and ray.nombre the specific object. Actions open
 * close-up views, pause time behind puzzle canvases, use up items from the SlotStandard slots, or
 * play a door sound and start a fade. Scene objects are looked up by tag or name, some in Start
 * and the rest when a branch runs, so each must exist by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Pointers : MonoBehaviour
{
    ViewObjects viewobjects;
    PointLook pointLook;
    Raycast_pointer ray;
    /// <summary>
    /// Name of the last picked-up or looked-at object, copied from ray.nombre.
    /// </summary>
    public string nom;
    public Color MyColor;
    public AudioClip openDoor;
    public AudioClip closed;
    public AudioClip ascensor;
    public AudioClip closed_ascensor;
    public AudioClip interctuar;
    public AudioClip openBigDoor;
    public AudioClip openDoor_1A;
    public AudioClip Drag;
    public AudioClip cuadro;
    public AudioClip clickPuzzles;
    public AudioClip voicePentagram;
    public AudioClip closed_metallic;
    public AudioClip maletinAu;
    public AudioClip morgue2Paper;
    public AudioClip openSafeBox;
    

    public LayerMask objects;


    /// <summary>
    /// Every clip above is played as a one-shot, so sounds overlap rather than cut each other off.
    /// </summary>
    AudioSource Soundpointers;

    FadeManager fad;
    Text dialog;
    string gate;
    Raycast_pointer pointerImage;
    Rigidbody cuadro_01;
    Armario armario;
    Projector projector;
    SlotStandard Slot;
    GameObject cable;
    BoxCollider DoorAscensor;
    InventoryButton mapActive;
    Pentagram pentagrama;
    NoDestroy extraSave;
    Canvas CanvasJohn;
    GameObject VirtualJoy;
    bool noKey;
    NumericPad numericPad;
    Canvas maletinUI;
    /// <summary>
    /// Note slots found under "notesArray"; an empty Text counts as a free slot.
    /// </summary>
    Text[] notes;
    /// <summary>
    /// Counter shared by both timeDialog coroutines, so that only the newest message's timer hides
    /// the dialog.
    /// </summary>
    int dialogShown;

    // Use this for initialization
    void Start()
    {
        // Each lookup dereferences its result at once, so a missing tag or name throws here.
        viewobjects = GameObject.FindGameObjectWithTag("ViewObject").GetComponent<ViewObjects>();
        pointLook = GameObject.FindGameObjectWithTag("PointLook").GetComponent<PointLook>();
        ray = GameObject.FindWithTag("RayCast").GetComponent<Raycast_pointer>();
        Soundpointers = GetComponent<AudioSource>();
        dialog = GameObject.Find("Dialogs").GetComponent<Text>();
        dialog.enabled = false;
        fad = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<FadeManager>();
        Slot = GameObject.Find("StandarSlot").GetComponent<SlotStandard>();
        extraSave = GameObject.FindGameObjectWithTag("StatusGame").GetComponent<NoDestroy>();
        notes = GameObject.Find("notesArray").GetComponentsInChildren<Text>();
    }

    public void PulsePointer()
    {
        // ray.icon values not listed here do nothing.
        switch (ray.icon)
        {
            case "CojerIcon":
                nom = ray.nombre;
                // nom is copied even when the tag check fails, but nothing else happens in that
                // case.
                if (ray.hit.transform.tag.Equals("CojerIcon"))
                {

                    ray.pointer.sprite = null;
                    ray.pointer.enabled = false;
                    viewobjects.ActivateView(nom);
                    // The object is destroyed after its name is handed to the viewer, so it can be
                    // picked up only once.
                    Destroy(ray.hit.transform.gameObject);

                }
                break;

            case "LookIcon":

                nom = ray.nombre;

                // InteriorCar is not destroyed, so it can be viewed again; PointLook handles its
                // first-time map.
                if (nom == "InteriorCar")
                {
                    pointLook.ActivateView(nom);
                }
                else if (nom== "Pista_Morgue")
                {
                    pointLook.ActivateView(nom);

                    // Writes 201 into the first empty note slot, unless a note before that slot
                    // already holds it. Example: notes "482", "", "" puts 201 at index 1, while
                    // "482", "201", "" stops at index 1 without writing. pointLook.ActivateView
                    // has just set timeScale to 0, and WaitForSeconds counts scaled time, so the
                    // message stays up until the view closes and two more seconds pass.
                    for (int i =0; i< notes.Length;i ++)
                    {
                        if (notes[i].text != "201")
                        {
                            if(notes[i].text == string.Empty)
                            {
                                notes[i].text = "201";
                                dialog.enabled = true;
                                dialog.text = "201 pointed to notes";
                                StartCoroutine(timeDialog());
                                break;
                            }
                        }
                        else
                            break;
                    }

                }
                else if (nom == "Tapa_02")
                {
                    // Opens the case canvas and pauses the game; nothing in this class turns the
                    // joystick or time back on.
                    maletinUI = GameObject.Find("UImaletin").GetComponent<Canvas>();
                    VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                    maletinUI.enabled = true;
                    VirtualJoy.SetActive(false);
                    Time.timeScale = 0f;
                    Soundpointers.PlayOneShot(maletinAu, 1f);
                }
                else if (nom == "NotaColor")
                {
                    // Same pattern as the case lid, but it also hides the player's main canvas.
                    Canvas paper = GameObject.Find("PanelMorgue02").GetComponent<Canvas>();
                    paper.enabled = true;
                    CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
                    VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                    CanvasJohn.enabled = false;
                    VirtualJoy.SetActive(false);
                    Soundpointers.PlayOneShot(morgue2Paper, 1f);
                    Time.timeScale = 0f;
                }

                
                else
                {
                    // Any other looked-at object is removed before its view opens, so each can be
                    // looked at once.
                    Destroy(ray.hit.transform.gameObject);
                    pointLook.ActivateView(nom);
                }
                break;

            case "InteractIcon":
                switch (ray.nombre)
                {

                    // The lift fade passes 3.25 where ordinary doors pass 1.25 in the same
                    // argument position.
                    case "Ascensor":
                        Soundpointers.PlayOneShot(interctuar, 1f);

                        fad.Fade("Ascensor", true, 3.25f, false);
                       
                        break;

                    case "broken_pipe":

                        // Messages shown with timeDialog2 turn black and stay up for three
                        // seconds; that coroutine sets the colour back to white.
                        dialog.enabled = true;
                        dialog.color = Color.black;
                        dialog.text = "How to breack this pipe...";
                        StartCoroutine(timeDialog2());
                        break;

                    case "Key":

                        dialog.enabled = true;
                        dialog.color = Color.black;
                        dialog.text = "I can't, i burning my hand...";
                        StartCoroutine(timeDialog2());

                        break;

                    // Turning isKinematic off hands the frame over to the physics simulation.
                    case "Cuadro_01":

                        cuadro_01 = GameObject.Find("Cuadro_01").GetComponent<Rigidbody>();
                        cuadro_01.isKinematic = false;
                        Soundpointers.PlayOneShot(cuadro, 1f);
                        Raycast_pointer.Cojido();
                        break;

                    case "Mesa_Projector":

                        projector = GameObject.Find("Mesa_Projector").GetComponent<Projector>();
                        projector.ProjectorOnOff();
                        
                        break;

                    case "Armario_2":

                        armario = GameObject.Find("Armario_2").GetComponent<Armario>();
                        // Sets the cupboard's activa flag and plays the drag sound; what the flag
                        // drives is up to Armario.
                        armario.activa = true;
                        Soundpointers.PlayOneShot(Drag, 1f);
                        break;

                    case "PuzzleCable":

                        cable = GameObject.Find("PuzzleCable");
                        // The lift door collider is switched off first and back on only if a cable
                        // is found, so a failed attempt leaves it off.
                        DoorAscensor = GameObject.Find("Ascensor").GetComponent<BoxCollider>();
                        DoorAscensor.enabled = false;
                        bool nocable = true;

                        // Every slot holding a cable is emptied, not only the first, and
                        // ReoderSlot runs after each one. Slots emptied earlier hold the Empty
                        // sprite, so they never match.
                        for (int i = 0; i < Slot.slots.Length; i++)
                        {
                            // sprite.name is read on every slot, so each slot must always have a
                            // sprite assigned.
                            if (Slot.slots[i].sprite.name == "cable")
                            {
                                Soundpointers.PlayOneShot(clickPuzzles, 1f);
                                Destroy(cable);
                                Slot.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
                                DoorAscensor.enabled = true;
                                nocable = false;
                                Slot.ReoderSlot();
                            }
                          
                        }
                        if (nocable)
                        {
                            dialog.enabled = true;
                            dialog.text = "I need to find a cable...";
                            StartCoroutine(timeDialog2());
                        } 
                       
                        break;

                    case "PentagramCollider":

                        // Each interaction calls createRebeckah and plays the voice clip again.
                        pentagrama = GameObject.Find("PentagramPosition").GetComponent<Pentagram>();
                        pentagrama.createRebeckah();
                        Soundpointers.PlayOneShot(voicePentagram, 1f);
                        break;
                    // The three morgue drawers share one number pad, and wathMorgue tells the pad
                    // which drawer opened it. Each of these cases pauses time and hides the player
                    // canvas and joystick.
                    case "Morgue_01_CLOSED":
                        numericPad = GameObject.Find("NumericPad_02").GetComponentInChildren<NumericPad>();
                        GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = true;
                        numericPad.wathMorgue = "Morgue_01_CLOSED";
                        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
                        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                        CanvasJohn.enabled = false;
                        VirtualJoy.SetActive(false);
                        Time.timeScale = 0f;

                        break;

                    case "Morgue_03_CLOSED":
                        numericPad = GameObject.Find("NumericPad_02").GetComponentInChildren<NumericPad>();
                        GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = true;
                        numericPad.wathMorgue = "Morgue_03_CLOSED";
                        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
                        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                        CanvasJohn.enabled = false;
                        VirtualJoy.SetActive(false);
                        Time.timeScale = 0f;
                        break;

                    case "Morgue_02_CLOSED":
                        numericPad = GameObject.Find("NumericPad_02").GetComponentInChildren<NumericPad>();
                        GameObject.Find("NumericPad_02").GetComponent<Canvas>().enabled = true;
                        numericPad.wathMorgue = "Morgue_02_CLOSED";
                        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
                        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                        CanvasJohn.enabled = false;
                        VirtualJoy.SetActive(false);
                        Time.timeScale = 0f;

                        break;

                    // Opens the case number pad with time paused; unlike the Tapa_02 look action,
                    // no sound plays.
                    case "Tapa_01":

                        Time.timeScale = 0f;
                        GameObject.Find("numPadMaletin").GetComponent<Canvas>().enabled = true;
                        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
                        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                        CanvasJohn.enabled = false;
                        VirtualJoy.SetActive(false);
                        break;

                    case "Carousel1":
                        // Each Battery slot found is emptied and starts the carousel once; with
                        // none, a two-second hint is shown instead.
                        bool noBattery = true;
                        for (int i = 0; i < Slot.slots.Length; i++)
                        {
                            if (Slot.slots[i].sprite.name == "Battery")
                            {

                                Slot.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
                                Soundpointers.PlayOneShot(closed_metallic, 1f);
                                GameObject.Find("carousel").GetComponentInChildren<Carousel>().playCarousel();
                                noBattery = false;
                                Slot.ReoderSlot();
                            }
                        }
                        if(noBattery)
                        {
                            dialog.enabled = true;
                            dialog.text = "No battery.. i have to search";
                            StartCoroutine(timeDialog());
                        }
                        
                        break;

                 
                    case "SafeBox":
                        // Unlike the other panels, this disables only the EasyJoystick component
                        // and leaves the joystick object active.
                        Time.timeScale = 0f;
                        GameObject.Find("canvasSafeBox").GetComponent<Canvas>().enabled = true;
                        CanvasJohn = GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<Canvas>();
                       
                        VirtualJoy = GameObject.FindGameObjectWithTag("Joystick");
                        CanvasJohn.enabled = false;
                        VirtualJoy.GetComponent<EasyJoystick>().enabled = false;
                        Soundpointers.PlayOneShot(openSafeBox, 1f);
                        break;

                    case "TV":
                        // Tele.PlayStop is called on every use, so repeated taps alternate
                        // whatever it toggles.
                        Tele tele = GameObject.Find("TV").GetComponent<Tele>();
                        tele.PlayStop();
                        break;
                }

                break;

            // ray.nombre names both the key sprite needed and the scene object to remove. Example:
            // aiming at a lock named "KeyX" while a slot shows sprite "KeyX" empties that slot,
            // destroys the object named KeyX and shows "Unlocked..used key".
            case "DoorKey":

                noKey = true;

                for (int i = 0; i < Slot.slots.Length; i++)
                {
                    if (Slot.slots[i].sprite.name == ray.nombre)
                    {
                        Slot.slots[i].sprite = Resources.Load<Sprite>("Sprites/Empty");
                        Destroy(GameObject.Find(ray.nombre));
                        Soundpointers.PlayOneShot(closed_metallic, 1f);
                        dialog.enabled = true;
                        dialog.text = "Unlocked..used key";
                        StartCoroutine(timeDialog());
                        noKey = false;
                        Slot.ReoderSlot();
                    }
                }

                // Without a matching key, the locked sound plays and the player is told to find
                // the key.
                if(noKey)
                {
                    Soundpointers.PlayOneShot(closed, 1f);
                    dialog.enabled = true;
                    dialog.text = "Find the Key..";
                    StartCoroutine(timeDialog());
                }
              

                break;

            case "DoorIcon":

                // These three names mark locked states: each plays a sound and shows a message,
                // but no fade starts.
                if (ray.nombre == "closed")
                {
                    Soundpointers.PlayOneShot(closed, 1f);
                    dialog.enabled = true;
                    dialog.text = "Locked door..";
                    StartCoroutine(timeDialog());
                }

                else if (ray.nombre == "closed_metallic")
                {
                    Soundpointers.PlayOneShot(closed_metallic, 1f);
                    dialog.enabled = true;
                    dialog.text = "Broken..";
                    StartCoroutine(timeDialog());
                }

                else if (ray.nombre == "closed_Ascensor")
                {
                    Soundpointers.PlayOneShot(closed_ascensor, 1f);
                    dialog.enabled = true;
                    dialog.text = "Locked..";
                    StartCoroutine(timeDialog());
                }


                else
                {
                    // The padded-room names play the metallic clip and then go through the chain
                    // below. Neither appears in any list there, so openDoor also plays and both
                    // clips sound together.
                    if(ray.nombre == "Acolchada_sub" || ray.nombre == "Acolchada_subplanta")
                    {
                        Soundpointers.PlayOneShot(closed_metallic, 1f);
                    }
                    
                    if (ray.nombre == "Ascensor")
                    {
                        Soundpointers.PlayOneShot(ascensor, 1f);
                    }
                    else if (ray.nombre == "Entrada_Hospital" || ray.nombre == "Planta_principal" ||
                       ray.nombre == "Morgue_01" || ray.nombre == "Morgue_01_subplanta"       ||
                       ray.nombre == "Morgue_02" || ray.nombre == "Morgue_02_subplanta"       ||
                       ray.nombre == "Morgue_03" || ray.nombre == "Morgue_03_subplanta"       ||
                       ray.nombre == "Salida_principal"  || ray.nombre == "Ending"            )
                    {
                        Soundpointers.PlayOneShot(openBigDoor, 1f);
                        // Going through the hospital entrance clears the static map flag that
                        // PointLook sets when the car map is taken.
                        if(ray.nombre == "Entrada_Hospital")
                        {
                            InventoryButton.mapp = false;
                        }
                    }
                    else if (ray.nombre == "Room_1A" || ray.nombre == "Room_1B" || ray.nombre == "Room_1C" || ray.nombre == "Room_1D" || ray.nombre == "Room_1E" || ray.nombre == "Room_1F")
                    {
                        Soundpointers.PlayOneShot(openDoor_1A, 1f);
                    }

                    else if (ray.nombre == "Room_1A_Primera" || ray.nombre == "Room_1B_Primera" || ray.nombre == "Room_1C_Primera" 
                              || ray.nombre == "Room_1D_Primera" || ray.nombre == "Room_1E_Primera" || ray.nombre == "Room_1F_Primera")
                    {
                        Soundpointers.PlayOneShot(openDoor_1A, 1f);
                    }
                    else
                    {
                        Soundpointers.PlayOneShot(openDoor, 1f);
                    }
               

                    // Every door that gets this far fades using its own name, right after its
                    // sound starts.
                    fad.Fade(ray.nombre, true, 1.25f, false);
                }

                break;

        }

    }

    IEnumerator timeDialog()
    {
        // Each call takes a new ticket from dialogShown. If another message started during the
        // wait, the tickets differ and this coroutine leaves the dialog alone. Example: A at t=0
        // takes 1 and B at t=1.5 takes 2; at t=2, A sees 1≠2 and exits, and B hides the dialog at
        // t=3.5.
        int shown = ++dialogShown;
        yield return new WaitForSeconds(2);
        if (shown != dialogShown) yield break;
        dialog.text = string.Empty;
        dialog.enabled = false;
    }

    IEnumerator timeDialog2()
    {
        // Same ticket check with a three-second wait. The colour is also reset to white, because
        // most callers of this timer set it to black.
        int shown = ++dialogShown;
        yield return new WaitForSeconds(3);
        if (shown != dialogShown) yield break;
        dialog.text = string.Empty;
        dialog.color = Color.white;
        dialog.enabled = false;
    }
}
