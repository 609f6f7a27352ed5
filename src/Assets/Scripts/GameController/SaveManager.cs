//*==========================================================================================================*

/// <summary>
///     This script loads the level of the saved game
///
/// <name> SaveManager </name>
/// </summary>
//*==========================================================================================================*

using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveManager : MonoBehaviour
{
    public void loadManager()
    {
        if (PlayerPrefs.HasKey("Scene"))
        {
            SceneManager.LoadScene(PlayerPrefs.GetString("Scene"));
        }
    }
} //class SaveManager
