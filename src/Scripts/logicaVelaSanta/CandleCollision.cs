using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every candle removes itself 10 seconds after it appears, whatever it touches.
/// </summary>
public class CandleCollision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
        //Destroy the Holy Candle
        StartCoroutine(destroyCandle());
    }

    IEnumerator destroyCandle()
    {
        yield return new WaitForSeconds(10.0f);
        //Destroy gameobject
        Destroy(this.gameObject);
    }
}
