/*
 * At Start, finds the Menu Button and the Player's PlayerHealth by object name. It then
 * deactivates the button once the player is no longer alive.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideCanavas : MonoBehaviour {

	private GameObject menuButtonGameObject;
	
	private PlayerHealth playerHealth;
	private GameObject playerGameObject;

	void Start () {
		menuButtonGameObject = GameObject.Find("Menu Button");
		playerGameObject = GameObject.Find("Player");
		playerHealth = playerGameObject.GetComponentInChildren<PlayerHealth>();
	}

	void Update () {
		if (!playerHealth.isAlive) {
			// Nothing here turns the button back on, so it stays hidden after the first frame of
			// death.
			menuButtonGameObject.SetActive(false);
		}
	}
}
