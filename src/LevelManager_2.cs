/*
 * Runs level 2 as a 60-second survival countdown. Update shows the remaining time, spawns fixed
 * zombie waves as the clock passes set marks, and calls WinLevel when it reaches zero. Each wave
 * has a trigger flag and a done flag, and the done flag is what stops a wave from spawning again
 * on later frames. WinLevel saves unlock progress in PlayerPrefs, passes the money gathered to the
 * player manager and loads the level menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager_2 : LevelManager
{

    public Transform timerText;
    private float levelTimer;
    private bool instantiateNow;


    public GameObject weakZombie_A;
    public GameObject weakZombie_B;
    public bool firstWave;
    public bool firstDone;
    public bool secondtWave;
    public bool secondDone;
    public bool thirdWave;
    public bool thirdDone;
    public bool fourthWave;
    public bool fourthDone;
    public bool fiveWave;
    public bool fiveDone;

    private int currentLevel;
    private int lastLevelReached;

    // Start is called before the first frame update
    void Start()
    {
        // The wave marks below are compared against this remaining time, so the first wave comes 2
        // seconds in.
        levelTimer = 60f;
        firstWave = false;
        secondtWave = false;
        thirdWave = false;
        fourthWave = false;
        fiveWave = false;

        firstDone = false;

        
        currentLevel = 2;
        lastLevelReached = PlayerPrefs.GetInt("levelReached");
        PlayerPrefs.SetInt("last level played", currentLevel);

    }

    // Update is called once per frame
    void Update()
    {

        
        levelTimer -= Time.deltaTime;

        if (levelTimer <= 0) {
            // Clamped so the on-screen text never shows a negative time.
            levelTimer = 0;
        }
        

            
            // Shows the unformatted float, so the fractional digits of the countdown are visible.
            timerText.GetComponent<Text>().text = levelTimer.ToString();


            //----ADD WAVES TO LEVEL----
        if (levelTimer < 58f && !firstDone) {
            firstWave = true;

            

            if (firstWave) {
                InstantiateZombie(new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(45.3f, 1f, 111.2f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(45.3f, 1f, 111.2f), Quaternion.identity);



                // Setting this makes the condition above false on every later frame, so these four
                // zombies spawn once.
                firstDone = true;
            }
        }

        // The wave checks are independent, so a long frame that skips several marks spawns every
        // overdue wave in that same frame.
        if (levelTimer < 45f && !secondDone) {
            secondtWave = true;

            if (secondtWave) {
     

                Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);

                InstantiateZombie(new Vector3(45.3f, 1f, 111.2f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(40.7f, 1f, 62.53f), Quaternion.identity);

                InstantiateZombie(new Vector3(-61.44f, 1f, 124.3f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(45.3f, 1f, 111.2f), Quaternion.identity);

                InstantiateZombie(new Vector3(-34.97f, 1f, 35.97f), Quaternion.identity);

                secondDone = true;
                
            }
        }

        if (levelTimer < 30f && !thirdDone) {
            thirdWave = true;

            if (thirdWave) {
                Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);

                Instantiate(weakZombie_A, new Vector3(45.3f, 1f, 111.2f), Quaternion.identity);
                
                Instantiate(weakZombie_B, new Vector3(76.2f, 1f, 124.3f), Quaternion.identity);

                InstantiateZombie(new Vector3(-61.44f, 1f, 124.3f), Quaternion.identity);

                Instantiate(weakZombie_A, new Vector3(-34.97f, 1f, 35.97f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);

                Instantiate(weakZombie_B, new Vector3(45.3f, 1f, 111.2f), Quaternion.identity);

                thirdDone = true;
            }
        }

        
        // At 10 seconds left only the flags change; no zombies are spawned.
        if (levelTimer < 10f && !fourthDone) {
            fourthWave = true;

            if (thirdWave) {

                fourthDone = true;
            }
        }


        
        

        if (levelTimer <= 0)
        {
            // Winning depends only on the clock, not on how many zombies remain.
            WinLevel();
        }
        
    }

    private void InstantiateZombie (Vector3 pos, Quaternion rot) {
        Instantiate(weakZombie_A, pos, rot);
    }


    public void WinLevel ()
    {
        // Progress only moves forward: with 5 saved, finishing level 2 leaves 5; with 2 saved, it
        // becomes 3.
        if (lastLevelReached > currentLevel) {
        }
        else if (lastLevelReached <= currentLevel) {
            PlayerPrefs.SetInt("levelReached", currentLevel + 1);
        }


        // The player manager is found by object name, so the scene needs an object called Player
        // Manager with a PlayerManager component.
        GameObject.Find("Player Manager").GetComponent<PlayerManager>().GetMoney(currentMoneyHave);
        SceneManager.LoadScene("Levels Menu");


    }
}
