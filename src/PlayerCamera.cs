using UnityEngine;

/// <summary>
/// Sets this object's yaw each frame from the rotation of the object holding HandRotate.
/// </summary>
public class PlayerCamera : MonoBehaviour {

	private HandRotate handRotate;
	public GameObject handGameObject;

	private float rotateRLClamp = 40f;
	
	
	
	void Start () {

		handRotate = handGameObject.GetComponent<HandRotate>();
		
	}

	void Update () {
		// rotation.y is the quaternion's y component, not an angle. Mathf.Lerp clamps t = 5 to 1,
		// so the result is the hand's y times 40; a y of 0.5 gives 20 degrees of yaw.
		transform.rotation = Quaternion.Euler(0f,Mathf.Lerp(transform.rotation.y,handRotate.transform.rotation.y,5f) * rotateRLClamp,0f);
	}
}
