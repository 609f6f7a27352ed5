using UnityEngine;
using UnityEngine.UI;

public class Key : MonoBehaviour
{
    
    //Logic Text
    private Text UIname;

    //Logic Image
    private Image UIimage;

    //Slots Variable
    private GameObject[] SlotStandar;
    
    //It is executes before first frame
    void Start()
    {
         //Call the inventory objects
        UIimage = GameObject.Find("InfoImage").GetComponent<Image>();
        //Call text inventory
        UIname = GameObject.Find("InfoName").GetComponent<Text>();

        //Slots StandarSlot Call
        SlotStandar = GameObject.FindGameObjectsWithTag("StandarSlot");
    }

    //Trigger Item
    private void OnTriggerEnter(Collider other)
    {
        // The name and image update on every hand contact, even when no slot is free.
        if (other.gameObject.tag == "ManoJohn")
            {
                //Call the name of the item
                UIname.text = "Old Key";

                //Call the image of the item
                UIimage.sprite = Resources.Load<Sprite>("Sprites/Old_Key");

                //We are looking for the  StandarSlot free.
                for (int i = 0; i < SlotStandar.Length; i++)
                {
                    if (SlotStandar[i].GetComponent<Image>().sprite.name == "StandarSlot")
                    {
                        //Change the StandarSlot by the item
                        SlotStandar[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Old_Key");
                        
                        //We change the value of the variable that controls the for
                        i = SlotStandar.Length;

                        //Call to visualization
                        GameObject.Find("ViewObject").SendMessage("ActivateView");
                        //Destroy this gameobject
                        Destroy(this.gameObject);
                    }
                }
            }

    }
    
}
