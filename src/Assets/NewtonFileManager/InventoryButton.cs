using UnityEngine;

public class InventoryButton : MonoBehaviour
{
    //The map of the car was found
    public static bool mapp;
}
