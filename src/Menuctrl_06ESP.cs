/*
 * Loads a scene by name, for menu buttons to call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menuctrl_06ESP : MonoBehaviour
{
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
