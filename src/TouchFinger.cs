/*
 * Moves this object in its local X and Y by the first touch's per-frame drag delta times 1.5, so a
 * 10-pixel drag moves it 15 units.
 */
using UnityEngine;

public class TouchFinger : MonoBehaviour {
	public GameObject particle;

	Vector2 startPosition;
	
	bool startSwipe;
	float speed =1.5f;
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch (0);

			if (touch.phase == TouchPhase.Moved)
			{

				Vector2 t = Input.GetTouch (0).deltaPosition;

				
				
				
				transform.Translate(t.x*speed, t.y*speed,0);
						
			}

			
		}
	}
}
