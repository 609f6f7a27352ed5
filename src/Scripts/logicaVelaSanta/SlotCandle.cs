using UnityEngine;

public class SlotCandle : MonoBehaviour
{
    //Holy candles that John carries
    public int candles;

    public void incremented()
    {
        candles++;
    }
}
