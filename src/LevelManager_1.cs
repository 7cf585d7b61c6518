/*
 * Ends level 1 once the enemy count kept in the base class falls to zero. It saves unlock
 * progress, gives the money gathered to the player manager and loads the level menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager_1 : LevelManager
{
    private int currentLevel;
    private int lastLevelReached;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        currentLevel = 1;

        lastLevelReached = PlayerPrefs.GetInt("levelReached");
        PlayerPrefs.SetInt("last level played", currentLevel);

        
    }

    // Update is called once per frame
    void Update()
    {
        if (maxEnemyOnLevel <= 0) {
            timer -= Time.deltaTime;

            if(timer <= 0) {
                // timer starts at zero, so the first frame with no enemies left wins the level.
                WinLevel();
            }

            
        }

        
    }



    public void WinLevel ()
    {
        if (lastLevelReached > currentLevel) {
        }
        else if (lastLevelReached <= currentLevel) {
            PlayerPrefs.SetInt("levelReached", currentLevel + 1);
        }


        GameObject.Find("Player Manager").GetComponent<PlayerManager>().GetMoney(currentMoneyHave);
        SceneManager.LoadScene("Levels Menu");


    }
}
