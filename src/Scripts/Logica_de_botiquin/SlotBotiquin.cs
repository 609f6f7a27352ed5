using UnityEngine;

public class SlotBotiquin : MonoBehaviour
{
    //Health that the kit gives
    public int heal = 50;

    public void IncrementHealth()
    {
        //The health goes up, never past 100
        JohnCowans.BarraVida.Health = Mathf.Min(JohnCowans.BarraVida.Health + heal, 100);
    }
}
