/*
 * Start menu buttons: one loads the scene named Scene_05 and the other quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene("Scene_05");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
