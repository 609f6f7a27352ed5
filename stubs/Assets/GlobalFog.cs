// Plain stand-in for the standard assets' fog image effect (GlobalFog), so that these scripts run here.
// Nothing is drawn: it keeps the fog's height.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class GlobalFog : MonoBehaviour
    {
        public float height = 1.0f;
    }
}
