/*
 * Accumulates frame time and destroys its own GameObject once destroyTime seconds have passed
 * since it started updating.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {

	public float destroyTime;
	private float timerToDestroy = 0f;

	void Start () {
		
	}

	void Update () {
		timerToDestroy += Time.deltaTime;
		if (timerToDestroy >= destroyTime) {
			Destroy(gameObject);
		}
	}
}
