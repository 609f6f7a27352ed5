//*==========================================================================================================*

/// <summary>
///     This script is John's health bar
///
/// <name> BarraVida </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;

namespace JohnCowans
{
    public class BarraVida : MonoBehaviour
    {
        public static int Health = 100;         //John's health
        private int hit = 20;                   //what each hit takes
        private StatusJohn status;

        private void Start()
        {
            status = GetComponent<StatusJohn>();
        }

        //the enemies and the fire send it
        public void Damage()
        {
            if (!status.Jdead)
            {
                Health = Health - hit;
                if (Health <= 0)
                {
                    status.dead();
                }
            }
        }
    }
} //class BarraVida
