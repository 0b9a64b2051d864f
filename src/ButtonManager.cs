/*
 * Loads whichever scene is named by the string passed to LoadCustomScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    public void LoadCustomScene(string scenename)
    {
        SceneManager.LoadScene(scenename);
    }
}
