/*
 * Every frame, moves this object to the point where the CrossHair's stored raycast hit landed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetHit : MonoBehaviour
{
    public GameObject crossHairGameObject;
    private CrossHair crossHairScript;

    [HideInInspector]
    public Vector3 hitPosition;
    void Start()
    {
        crossHairScript = crossHairGameObject.GetComponent<CrossHair>();
    }
    void Update()
    {
        // The point is copied each frame, so the object tracks the latest hit.
        hitPosition = crossHairScript.hit.point;

        transform.position = hitPosition;
    }
}
