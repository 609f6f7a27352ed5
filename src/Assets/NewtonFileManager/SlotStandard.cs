/*
 * Start gathers the Image of every object tagged StandarSlot, in the order the tag search returns
 * them. ReoderSlot then packs the filled slots to the front.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotStandard : MonoBehaviour
{
    public Image[] slots;

    void Start()
    {
        GameObject[] SlotStandar = GameObject.FindGameObjectsWithTag("StandarSlot");
        slots = new Image[SlotStandar.Length];

        for (int i = 0; i < SlotStandar.Length; i++)
        {
            slots[i] = SlotStandar[i].GetComponent<Image>();
        }
    }

    //The items move up into the first slots, the others are free
    public void ReoderSlot()
    {
        int free = 0;

        for (int i = 0; i < slots.Length; i++)
        {
            // Empty and StandarSlot count as free: A, Empty, B becomes A, B, StandarSlot, keeping
            // the order.
            if (slots[i].sprite.name != "Empty" && slots[i].sprite.name != "StandarSlot")
            {
                slots[free].sprite = slots[i].sprite;
                free++;
            }
        }

        for (int i = free; i < slots.Length; i++)
        {
            slots[i].sprite = Resources.Load<Sprite>("Sprites/StandarSlot");
        }
    }
}
