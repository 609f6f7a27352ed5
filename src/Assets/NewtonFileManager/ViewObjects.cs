/*
 * Puts a found item's sprite, loaded from Resources under Sprites, into the first empty inventory
 * slot and shows its name and picture on this canvas for two seconds. Start caches the info text
 * and image, which both ActivateView overloads then use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ViewObjects : MonoBehaviour
{
    Text UIname;
    Image UIimage;

    void Start()
    {
        UIimage = GameObject.Find("InfoImage").GetComponent<Image>();
        UIname = GameObject.Find("InfoName").GetComponent<Text>();
    }

    //The item goes into the first free slot, and is shown
    public void ActivateView(string nombre)
    {
        GameObject[] SlotStandar = GameObject.FindGameObjectsWithTag("StandarSlot");

        // A slot counts as empty while its sprite is still the one named StandarSlot; with no
        // empty slot the item is only shown.
        for (int i = 0; i < SlotStandar.Length; i++)
        {
            if (SlotStandar[i].GetComponent<Image>().sprite.name == "StandarSlot")
            {
                SlotStandar[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/" + nombre);
                break;
            }
        }

        UIname.text = nombre;
        UIimage.sprite = Resources.Load<Sprite>("Sprites/" + nombre);
        ActivateView();
    }

    //Shows the view, then it hides
    public void ActivateView()
    {
        GetComponent<Canvas>().enabled = true;
        StopAllCoroutines();
        StartCoroutine(timeView());
    }

    IEnumerator timeView()
    {
        yield return new WaitForSeconds(2);
        GetComponent<Canvas>().enabled = false;
    }
}
