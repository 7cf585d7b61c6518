/*
 * Handles pausing, scene navigation and saved progress for menu buttons. Pausing sets
 * Time.timeScale to 0 and the static isPause flag that CrossHair and DogSloughy read each frame,
 * and each route out to a menu scene resets both. Start locks every level button beyond the saved
 * levelReached value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene loads and has to be reset when leaving a paused level.
    /// </summary>
    public static bool isPause = false;

    public GameObject  pauseMenu;

    public Button[] levelsButton;

    // Start is called before the first frame update
    void Start()
    {
        
        int levelReached = PlayerPrefs.GetInt("levelReached", 1);


        // With levelReached 3, buttons at indexes 0 to 2 stay usable and index 3 onward are
        // disabled; the default of 1 leaves only the first.
        for (int i = 0; i < levelsButton.Length; i++)
        {
            if (i + 1 > levelReached)
            {
                levelsButton[i].interactable = false;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PauseGame()
    {
        pauseMenu.gameObject.SetActive(true);

        Time.timeScale = 0;
        isPause = true;
    }

    public void ResumeGame()
    {
        pauseMenu.gameObject.SetActive(false);

        Time.timeScale = 1f;
        isPause = false;
    }

    public void GoToStartMenu()
    {
        // The time scale is restored on the way out, so the next scene does not start frozen.
        SceneManager.LoadScene("Start Menu");

        Time.timeScale = 1f;
        isPause = false;
    }

    public void GoToLevelsMenu()
    {
        SceneManager.LoadScene("Levels Menu");

        Time.timeScale = 1f;
        isPause = false;
    }

    public void ChangeScene(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    public void RestGameSave()
    {
        // Returns the save to a single unlocked level and no money.
        PlayerPrefs.SetInt("levelReached", 1);
        PlayerPrefs.SetInt("Money", 0);

        // A shop in this scene holds its coins in memory and would write them back on a purchase.
        GameObject playerManagerGameObject = GameObject.Find("Player Manager");
        if (playerManagerGameObject != null)
            playerManagerGameObject.GetComponent<PlayerManager>().currentMoney = 0;
    }
    public void Quit()
    {
        Application.Quit();
    }
}
