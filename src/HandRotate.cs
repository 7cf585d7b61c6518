/*
 * Turns this object smoothly toward targetTransform each frame and draws a yellow Scene-view debug
 * line from the muzzle to the target.
 */
using UnityEngine;

public class HandRotate : MonoBehaviour {
	public Transform targetTransform;

	public GameObject muzzleGameObject;


	void Start () {
		
	}

	void Update () {
	
	
		Vector3 direction = targetTransform.position - transform.position;

		// A Slerp factor of 15 × deltaTime covers about a quarter of the remaining angle per frame
		// at 60 fps.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 15* Time.deltaTime);

		

		Debug.DrawLine(muzzleGameObject.transform.position,targetTransform.position,Color.yellow );




		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				
			
				
				
				
			}
		}
		
		

	}
}
