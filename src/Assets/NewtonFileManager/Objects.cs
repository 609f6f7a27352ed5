/*
 * Component whose only method, CojerObject, has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objects : MonoBehaviour
{
    GameObject item;

    public void CojerObject(string destroy)
    {
       
    }
}
