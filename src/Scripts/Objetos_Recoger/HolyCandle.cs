using UnityEngine;
using UnityEngine.UI;

public class HolyCandle : MonoBehaviour
{
    //Call functions of SlotCandle
    private SlotCandle slotcandle;

    //Logic Text
    private Text UIname;

    //Logic Image
    private Image UIimage;

    //Logic Raycast
    private Raycast_pointer DisponibleAction;

    // Start is called before the first frame update
    void Start()
    {
        //Call the inventory objects
        UIimage = GameObject.Find("InfoImage").GetComponent<Image>();
        //Call text inventory
        UIname = GameObject.Find("InfoName").GetComponent<Text>();
        //Call the functions of Raycast.
        DisponibleAction = GameObject.FindGameObjectWithTag("RayCast").GetComponent<Raycast_pointer>();
        //Call SlotCandle
        slotcandle =GameObject.FindGameObjectWithTag("SlotCandle").GetComponent<SlotCandle>();

    }
    
    //Trigger Item
    private void OnTriggerEnter(Collider other)
    {
        // Each hand contact adds one candle, shows it in the info panel and the slot, then
        // destroys this pickup.
        if (other.tag == "ManoJohn")
        {
            //Call the Increment of Candle
            slotcandle.incremented();

            //Call the name of the item
            UIname.text = "HolyCandle";
        
            //Call the image of the item
            UIimage.sprite = Resources.Load<Sprite>("Sprites/HolyCandle");
        
            //Call to visualization
            GameObject.Find("ViewObject").SendMessage("ActivateView");
               
            //Change the image of the slot
            slotcandle.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/HolyCandle");
               
            //Destroy this gameobject
            Destroy(this.gameObject);
        }
    }
}
