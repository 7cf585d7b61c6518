/*
 * Runs a 60-second survival level. A countdown timer is shown as text. Fixed groups of
 * weakZombie_A and weakZombie_B prefabs spawn at hard-coded positions as the timer passes 58, 45
 * and 30 seconds. When the timer reaches zero, WinLevel saves progress, hands currentMoneyHave
 * from the LevelManager base to PlayerManager, and loads the Levels Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager_3 : LevelManager {
	public Transform timerText;

	private float levelTimer;
	bool instantiateNow = false;


	public GameObject weakZombie_A;
	public GameObject weakZombie_B;

	bool firstWave;
	bool firstDone;
	bool secondtWave;
	bool secondDone;

	bool thirdWave;
	bool thirdDone;

	bool fourthWave;
	bool fourthDone;

	bool fiveWave;
	bool fiveDone;


	private int currentLevel;
	private int lastLevelReached;

	void Start () {
		
		levelTimer = 60;
		
		firstWave = false;
		secondtWave = false;
		thirdWave = false;
		fourthWave = false;
		fiveWave = false;

		firstDone = false;

		currentLevel = 3;
		// Read once at Start. PlayerPrefs.GetInt returns 0 when the key has never been saved, so a
		// first play counts as progress 0.
		lastLevelReached = PlayerPrefs.GetInt("levelReached");
		// Records this level's number so other scenes can read which level was last played.
		PlayerPrefs.SetInt("last level played", currentLevel);
	}

	void Update () {
		levelTimer -= Time.deltaTime;

		// The clamp holds the timer and its display at 0 instead of going negative.
		if (levelTimer <= 0) {
			levelTimer = 0;
		}

		// Shows the raw float, for example 57.98321, with no rounding.
		timerText.GetComponent<Text>().text = levelTimer.ToString();


		// Fires on the first frame after 2 s have elapsed. It spawns six zombies, one A and five
		// B, split between two spawn points. The Done flag keeps it to that one frame.
		if (levelTimer < 58 && !firstDone) {
			firstWave = true;
			if (firstWave) {
				Instantiate(weakZombie_A, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);
				Instantiate(weakZombie_B, new Vector3(45.30f,1f,111.20f),Quaternion.identity);
				
				Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);
				Instantiate(weakZombie_B, new Vector3(45.30f,1f,111.20f),Quaternion.identity);
				
				Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 66f), Quaternion.identity);
				Instantiate(weakZombie_B, new Vector3(45.30f,1f,112f),Quaternion.identity);

				firstDone = true;
				
			}
		}

		// At 15 s elapsed, seven zombies spawn, three A and four B.
		if (levelTimer < 45 && !secondDone) {
			secondtWave = true;
			if (secondtWave) {

				Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);
				Instantiate(weakZombie_A, new Vector3(45.30f,1f,111.20f),Quaternion.identity);

				Instantiate(weakZombie_B, new Vector3(40.70f, 1f, 62.53f), Quaternion.identity);
				Instantiate(weakZombie_A, new Vector3(-61.44f,1f,124.3f),Quaternion.identity);

				Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);
				Instantiate(weakZombie_B, new Vector3(45.30f,1f,111.20f),Quaternion.identity);

				Instantiate(weakZombie_A, new Vector3(-34.97f, 1f, 35.97f), Quaternion.identity);
				secondDone = true;

			}
		}

		
		// At 30 s elapsed, eight zombies spawn, three A and five B.
		if (levelTimer < 30 && !thirdDone) {
			thirdWave = true;
			if (thirdWave) {
				Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);
				Instantiate(weakZombie_A, new Vector3(45.30f,1f,111.20f),Quaternion.identity);

				Instantiate(weakZombie_B, new Vector3(76.2f, 1f, 124.3f), Quaternion.identity);
				Instantiate(weakZombie_A, new Vector3(-61.44f,1f,124.3f),Quaternion.identity);
				

				Instantiate(weakZombie_B, new Vector3(40.70f, 1f, 62.53f), Quaternion.identity);
				Instantiate(weakZombie_A, new Vector3(-34.97f, 1f, 35.97f), Quaternion.identity);
				
				Instantiate(weakZombie_B, new Vector3(-35.46f, 1f, 65.25f), Quaternion.identity);
				Instantiate(weakZombie_B, new Vector3(45.30f,1f,111.20f),Quaternion.identity);


				thirdDone = true;
			}
		}

		if (levelTimer < 10 && !fourthDone) {
			fourthWave = true;
			if (thirdWave) {
				fourthDone = true;
			}
		}

		
		// Because the timer is clamped at 0, this condition holds on every frame from then on.
		if (levelTimer <= 0 ) {
			WinLevel();
		}



	}


	void InstantiateZombie(Vector3 pos,Quaternion rot) {
		Instantiate(weakZombie_A, pos, rot);
	}

	/// <summary>
	/// Saved progress only grows. If levelReached is already above 3 it is kept; otherwise it
	/// becomes 4, unlocking the next level.
	/// </summary>
	public void WinLevel() {
		if (lastLevelReached > currentLevel) {
		}
		else if (lastLevelReached <= currentLevel) {
			PlayerPrefs.SetInt("levelReached", currentLevel + 1);

		}

		// Requires an object named exactly Player Manager in the scene holding a PlayerManager.
		GameObject.Find("Player Manager").GetComponent<PlayerManager>().GetMoney(currentMoneyHave);
		SceneManager.LoadScene("Levels Menu");
	}

}
