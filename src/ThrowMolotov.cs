/*
 * Spawns molotov prefabs at the left hand and pushes them forward, keeping a limited count shown
 * in a UI Text. Start fills the count from PlayerManager's maximum, and each successful throw
 * lowers it and refreshes the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrowMolotov : MonoBehaviour
{
    private PlayerManager playerManager;

    public GameObject playerManagerGameObject;
    CrossHair crossHair;

    public GameObject canvasGameObject;
    public GameObject molotovPref;
    public Transform leftHand;
    public int molotovCurrentNumber;
    private int molotovMaxNumber;

    public Transform molotovCountText;

    void Start()
    {
        crossHair = canvasGameObject.GetComponentInChildren<CrossHair>();
        // GetComponentInParent also checks the object itself before its parents.
        playerManager = playerManagerGameObject.GetComponentInParent<PlayerManager>();

        molotovMaxNumber = playerManager.maxMolotov;
        molotovCurrentNumber = molotovMaxNumber;
        MolotovCounter();
    }
    void Update()
    {

    }
    public void ThrowMolotovCocktail()
    {
        // With none left, the call does nothing.
        if(molotovCurrentNumber > 0)
        {
            GameObject molotovClone = Instantiate(molotovPref, new Vector3(leftHand.transform.position.x, leftHand.transform.position.y, leftHand.transform.position.z), Quaternion.Euler(28, 150, 29));
            {
                Rigidbody molotovRigidbody = molotovClone.GetComponent<Rigidbody>();
                // One push is applied along the hand's forward axis.
                molotovRigidbody.AddForce(leftHand.transform.forward * 4000);
                // The count drops and the text updates only after a spawn.
                molotovCurrentNumber--;
                MolotovCounter();
            }
        }
    }

    void MolotovCounter()
    {
        molotovCountText.GetComponent<Text>().text = molotovCurrentNumber.ToString();
    }
}
