using UnityEngine;
using UnityEngine.UI;

public class FirstAidKit : MonoBehaviour
{
    //Call functions of FirstAidKit
    private SlotBotiquin slotBotiquin;
    
    //Logic text
    private Text UIname;

    //Logic Imagen
    private Image UIimage;
    
    // Start is called before the first frame update
    void Start()
    {
        //Call the inventory objects
        UIimage = GameObject.Find("InfoImage").GetComponent<Image>();
        //Call text inventory
        UIname = GameObject.Find("InfoName").GetComponent<Text>();
        //Call SlotBotiquin
        slotBotiquin =GameObject.FindGameObjectWithTag("SlotBotiquin").GetComponent<SlotBotiquin>();
    }

    /// <summary>
    /// Called from elsewhere; adds the kit through SlotBotiquin, then shows its name and white
    /// sprite.
    /// </summary>
    public void CojerBotiquin()
    {
        //Call the Increment of Medical Color
        slotBotiquin.IncrementHealth();

        //Call the name of FirstAdKit
        UIname.text = "FirstAidKit";
        
        //Call the sprite
        UIimage.sprite = Resources.Load<Sprite>("Sprites/FirstAidWhite");
    }
    
}
