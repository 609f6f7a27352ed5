/*
 * Runs a close-up viewer. ActivateView shows the canvas with a sprite loaded from Sprites/ by
 * name, hides the joystick and pauses time. close resumes time. The first InteriorCar view removes
 * the scene's "mapInterior" object and queues the MapInCar sprite on the second Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointLook : MonoBehaviour {

    Image[] Images;
    GameObject MapInteriorCar;
    bool map;
    InventoryButton InMap;
    ViewObjects viewobjects;
    string nom;
    GameObject Joystick;

    void Start()
    {
        GetComponent<Canvas>().enabled = false;
        Images = GetComponentsInChildren<Image>();
        // Images[1] holds the queued map and starts hidden. The indices follow
        // GetComponentsInChildren order, which puts this object's own Image first if it has one.
        Images[1].enabled = false;
        viewobjects = GameObject.FindGameObjectWithTag("ViewObject").GetComponent<ViewObjects>();

    }

    public void ActivateView(string nombre)
    {
        GetComponent<Canvas>().enabled = true;
        Joystick = GameObject.FindWithTag("Joystick");
        Joystick.SetActive(false);
        switch(nombre)
       {
            case "InteriorCar": 
             if(map)
            {
                Images[0].sprite = Resources.Load<Sprite>("Sprites/" + nombre);
            }
            else
            {
                MapInteriorCar = GameObject.Find("mapInterior");
                Destroy(MapInteriorCar);
                Images[1].enabled = true;
                Images[0].sprite = Resources.Load<Sprite>("Sprites/" + nombre);
                Images[1].sprite = Resources.Load<Sprite>("Sprites/MapInCar");
                map = true;
                InventoryButton.mapp = true;
            }
            break;
            default:
                Images[0].sprite = Resources.Load<Sprite>("Sprites/" + nombre);
                break;
        }

        

        Time.timeScale = 0f;
    }

    public void close()
    {
        Time.timeScale = 1f;
        // An empty second image means nothing is queued, so the viewer closes. Otherwise the
        // queued name goes to ViewObjects, the canvas stays on, and the joystick remains hidden
        // until a later close. Joystick is set only in ActivateView.
        if (Images[1].sprite == null)
        {
            GetComponent<Canvas>().enabled = false;
        }
        
        else
        {
            nom = Images[1].sprite.name;
            Images[1].sprite = null;
            Images[1].enabled = false;
            viewobjects.ActivateView(nom);
        }

        if(GetComponent<Canvas>().enabled == false)
        {
            Joystick.SetActive(true);
        }
        
    }
}
