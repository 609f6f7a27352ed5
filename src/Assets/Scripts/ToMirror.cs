/*
 * When triggTube enters this trigger and deadJohnA is false, it broadcasts Explode to this object
 * and its children. It then destroys this object and the PanelMirror-tagged object, clears the
 * text and sends Dissolved to targetDissolved.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToMirror : MonoBehaviour
{
    public GameObject triggTube;

    public bool deadJohnA;
    public GameObject targetDissolved;
    public Text texto;

    void Start()
    {

    }


    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (!deadJohnA && other.GetComponent<Collider>().gameObject == triggTube)
        {
            StartExplosion();
        }
    }

    void StartExplosion() {
        BroadcastMessage("Explode");
        Destroy(gameObject);
        Destroy(GameObject.FindWithTag("PanelMirror"));
        texto.text = string.Empty;
        targetDissolved.SendMessage("Dissolved");
    }
}
