using UnityEngine;
using UnityEngine.UI;

public class PointLook : MonoBehaviour {

    Image[] Umage;
    GameObject MapInteriorCar;
    bool map;
    InventoryButton InMap;
    ViewObjects viewobjects;
    string nom;
    GameObject Joystick;

    void Start()
    {
        GetComponent<Canvas>().enabled = false;
        Umage = GetComponentsInChildren<Image>();
        Umage[1].enabled = false;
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
                Umage[0].sprite = Resources.Load<Sprite>("Sprites/" + nombre);
            }
            else
            {
                MapInteriorCar = GameObject.Find("mapInterior");
                Destroy(MapInteriorCar);
                Umage[1].enabled = true;
                Umage[0].sprite = Resources.Load<Sprite>("Sprites/" + nombre);
                Umage[1].sprite = Resources.Load<Sprite>("Sprites/MapInCar");
                map = true;
                InventoryButton.mapp = true;
            }
            break;
            default:
                Umage[0].sprite = Resources.Load<Sprite>("Sprites/" + nombre);
                break;
        }

        

        Time.timeScale = 0f;
    }

    public void close()
    {
        Time.timeScale = 1f;
        if (Umage[1].sprite == null)
        {
            GetComponent<Canvas>().enabled = false;
        }
        
        else
        {
            nom = Umage[1].sprite.name;
            Umage[1].sprite = null;
            Umage[1].enabled = false;
            viewobjects.ActivateView(nom);
        }

        if(GetComponent<Canvas>().enabled == false)
        {
            Joystick.SetActive(true);
        }
        
    }
}
