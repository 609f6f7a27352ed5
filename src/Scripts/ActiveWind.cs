using UnityEngine;

public class ActiveWind : MonoBehaviour
{
    public GameObject windzone;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    /// <summary>
    /// Enables the windzone set in the Inspector; it must be assigned.
    /// </summary>
    public void Activa()
    {
        windzone.SetActive(true);
    }
    
}
