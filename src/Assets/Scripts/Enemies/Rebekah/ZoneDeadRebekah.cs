using UnityEngine;

public class ZoneDeadRebekah : MonoBehaviour
{
    enemies.Status_Rebekah rebecah;
    // Start is called before the first frame update
    void Start()
    {
        rebecah = GetComponentInParent<enemies.Status_Rebekah>();
    }

    /// <summary>
    /// Only a collider tagged "candle" entering this zone kills Rebekah.
    /// </summary>
    private void OnTriggerEnter(Collider candle)
    {
        if (candle.tag == "candle")
        {
            rebecah.rebecahDead();
        }
    }

}
