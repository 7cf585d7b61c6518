/*
 * Each touch that begins this frame casts a ray from the main camera through the touch point. If
 * the ray hits any collider, the particle prefab is spawned.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour {
	public GameObject particle;
	void Start () {
		
	}

	void Update () {
		for (int t = 0; t < Input.touchCount; t++) {
			
			Touch touch = Input.GetTouch (t);
			
			// Handle finger movements based on touch phase.
			switch (touch.phase) {
				
				case TouchPhase.Began:
					
	
					Ray screenRay = Camera.main.ScreenPointToRay(Input.GetTouch(t).position);
					if (Physics.Raycast(screenRay)) {
					
						// The spawn uses this object's position and rotation, not the point the
						// ray hit.
						Instantiate(particle, transform.position, transform.rotation); 
					}

					break;
			}
		}
	}
}
