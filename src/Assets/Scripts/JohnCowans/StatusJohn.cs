//*==========================================================================================================*

/// <summary>
///     This script is John's vital status
///
/// <name> StatusJohn </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

namespace JohnCowans
{
    public class StatusJohn : MonoBehaviour
    {
        public bool Jdead;              //John is dead

        //John dies once, and the dead screen comes
        public void dead()
        {
            if (!Jdead)
            {
                Jdead = true;
                BarraVida.Health = 0;
                GameObject.FindGameObjectWithTag("CanvasJohn").GetComponent<FadeManager>().Fade("DeadScene", true, 2f, true);
            }
        }

        //the blow that kills at once
        public void DamageFinal()
        {
            dead();
        }
    }
} //class StatusJohn
