/*
 * Fades a mutant out after Dissolved is called. Each frame, alpha drops by 0.4 per second on both
 * materials of the first renderer and on the second renderer. The object is destroyed once alpha
 * falls below -0.3, about 3.25 seconds from an alpha of 1.
 */
using UnityEngine;

public class DissolveMutant : MonoBehaviour
{
    private bool dissolve;
    private Renderer[] rend;
    private Color col;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponentsInChildren<Renderer>();
    }

    public void Dissolved()
    {

        col = rend[0].material.color;
        dissolve = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (dissolve)
        {
            if (col.a < -0.3f)
            {
                Destroy(gameObject);
            }
            else
            {
                
                col.a -= 0.4f * Time.deltaTime;
                rend[0].materials[0].color = col;
                rend[0].materials[1].color = col;
                rend[1].material.color = col;
            }

        }


    }
}
