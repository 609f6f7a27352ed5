using UnityEngine;

public class Action_Button : MonoBehaviour
{
   
    public Animator animJohn1;
    public Animator animJohn2;


   private bool varAction;

    // Start is called before the first frame update
    void Start()
    {
        
        // With none assigned, both fall back to this object's Animator, which then gets both the
        // action and accion flags.
        if (animJohn1 == null) animJohn1 = GetComponent<Animator>();
        if (animJohn2 == null) animJohn2 = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (varAction == true)
        {
            
        }
        
    }

    public void Action()
    {
        varAction = true;
        animJohn1.SetBool("action", true);
        animJohn2.SetBool("accion", true);
        
        Debug.Log("Action");
    }

}
