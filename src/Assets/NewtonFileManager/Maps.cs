/*
 * Shows a floor map on this object's Image and lets the player step between floors with the Up and
 * Down buttons. statusMap picks the starting sprite and button states from the loaded scene's
 * name. MapUp and MapDown then move through the stack Psychiatry, MainFloor, Surgery, Morgue (top
 * to bottom) by reading the current sprite's name. Mapas is assigned only in statusMap and
 * viewPapers, so one of them must run before MapUp or MapDown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Maps : MonoBehaviour
{

    /// <summary>
    /// Image being drawn on; the name of its current sprite is the only state that MapUp and
    /// MapDown read.
    /// </summary>
    Image Mapas;
    public Image Up;
    public Image Down;

    AudioSource AudioSound;
    public AudioClip MapSound;

    private void Start()
    {
        // MapUp, MapDown and viewPapers all play through this source, so Start must have run
        // before any of them.
        AudioSound = GetComponent<AudioSource>();
    }


    /// <summary>
    /// Acts only for "ChildrenDrawing"; any other name leaves the image, the buttons and the sound
    /// untouched.
    /// </summary>
    public void viewPapers(string paper)
    {
        if (paper == "ChildrenDrawing")
        {
            AudioSound.PlayOneShot(MapSound, 1f);
            Mapas = GetComponent<Image>();
            Mapas.sprite = Resources.Load<Sprite>("Sprites/" + paper);
            Up.enabled = false;
            Down.enabled = false;
        }
    }



    public void statusMap()
    {
        Mapas = GetComponent<Image>();
        // A scene that appears in none of the lists below keeps the previous sprite and button
        // states. The outdoor scenes show Map01 with both buttons off, so no floor stepping is
        // offered.
        if (Application.loadedLevelName == "Inicio" || Application.loadedLevelName == "Path" || Application.loadedLevelName == "NigthCreek")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Map01");
            Up.enabled = false;
            Down.enabled = false;
        }

        else if (Application.loadedLevelName == "Entrada_Hospital" || Application.loadedLevelName == "Planta_principal" ||
            Application.loadedLevelName == "Room_0A" || Application.loadedLevelName == "Room_0B" || Application.loadedLevelName == "Room_0C"
             || Application.loadedLevelName == "Room_0D" || Application.loadedLevelName == "Room_0E" || Application.loadedLevelName == "Room_0F"
              || Application.loadedLevelName == "Room_0G" || Application.loadedLevelName == "PasilloSinFin")
        {
            Up.enabled = true;
            Down.enabled = true;
            Mapas.sprite = Resources.Load<Sprite>("Sprites/MainFloor");
        }
        else if (Application.loadedLevelName == "Primera_Planta" || Application.loadedLevelName == "Room_1A" || Application.loadedLevelName == "Room_1B"
                   || Application.loadedLevelName == "Room_1C" || Application.loadedLevelName == "Room_1D" || Application.loadedLevelName == "Room_1E"
                     || Application.loadedLevelName == "Room_1F")
        {
            Up.enabled = false;
            Down.enabled = true;
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Psychiatry");
        }
        else if (Application.loadedLevelName == "Sub_PLanta"    ||
                 Application.loadedLevelName == "Room_01_sub"   ||
                 Application.loadedLevelName == "Room_02_sub"   ||
                  Application.loadedLevelName == "Room_03_sub"  ||
                  Application.loadedLevelName == "Room_04_sub"  ||
                  Application.loadedLevelName == "Acolchada_sub" ||
                  Application.loadedLevelName == "Morgue_01"     ||
                  Application.loadedLevelName == "Morgue_02"     ||
                  Application.loadedLevelName == "Morgue_03"     )
        {
            Up.enabled = true;
            Down.enabled = true;
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Surgery");
        }

        else if (Application.loadedLevelName == "Deposit")
        {
            // Deposit is the bottom of the stack, so only Up is offered.
            Up.enabled = true;
            Down.enabled = false;
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Morgue");
        }

    }

    /// <summary>
    /// A sprite loaded from Resources carries its asset name, so loading Sprites/Psychiatry yields
    /// the name "Psychiatry" compared here. Example: from Surgery, Up loads MainFloor and leaves
    /// both buttons on. The sound plays even when nothing changes, as with Map01, ChildrenDrawing
    /// or Psychiatry.
    /// </summary>
    public void MapUp()
    {
        AudioSound.PlayOneShot(MapSound, 1f);
        if (Mapas.sprite.name == "MainFloor")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Psychiatry");
            Up.enabled = false;
            Down.enabled = true;
        }

        else if (Mapas.sprite.name == "Surgery")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/MainFloor");
            Up.enabled = true;
            Down.enabled = true;
        }
        else if (Mapas.sprite.name == "Morgue")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Surgery");
            Up.enabled = true;
            Down.enabled = true;
        }
    }

    /// <summary>
    /// Mirror of MapUp: Psychiatry, then MainFloor, then Surgery, then Morgue, where Down is
    /// switched off.
    /// </summary>
    public void MapDown()
    {
        AudioSound.PlayOneShot(MapSound, 1f);
        if (Mapas.sprite.name == "Psychiatry")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/MainFloor");
            Up.enabled = true;
            Down.enabled = true;
        }

        else if (Mapas.sprite.name == "MainFloor")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Surgery");
            Up.enabled = true;
            Down.enabled = true;
        }
        else if (Mapas.sprite.name == "Surgery")
        {
            Mapas.sprite = Resources.Load<Sprite>("Sprites/Morgue");
            Up.enabled = true;
            Down.enabled = false;
        }
    }

}
