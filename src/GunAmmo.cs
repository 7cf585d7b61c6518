/*
 * Tracks the gun's ammo count and shows it both as text and as a row of bullet icons. The count is
 * seeded from PlayerManager.maxAmmo at Start. Each ReduceAmmo call removes one round, ejects a
 * shell prefab pushed along its forward axis, and refreshes the text. OnGUI draws one icon per
 * remaining round every GUI pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunAmmo : MonoBehaviour {

	private PlayerManager playerManager;
	public GameObject playerManagerGameObject;
	
	
	public GameObject emptyShellPref;
	public Transform emptyShellHole;

	public int currentAmmo;
	public int maxAmmo;

	private float x_startPos = 21.00f;
	private float y_startPos = 5f;
	private float x_iconSpace = 180;
	private float x_iconSize = 80;
	private float y_iconSize = 20;
	
	
	public Texture bulletTexture;

	public Transform currentAmmoText;

	void Start () {
		
		// playerManagerGameObject must be assigned and carry a PlayerManager, since the max ammo
		// is read from it here.
		playerManager = playerManagerGameObject.GetComponent<PlayerManager>();

		maxAmmo = playerManager.maxAmmo;
		currentAmmo = maxAmmo;


		currentAmmoText.GetComponent<Text>().text = currentAmmo.ToString();
	}
	void Update () {
		
	}

	public void ReduceAmmo() {
		// Nothing stops the count from going below zero; at zero or less, OnGUI draws no icons.
		currentAmmo -= 1 ;


		GameObject emptyShell = Instantiate(emptyShellPref, emptyShellHole.transform.position, Quaternion.Euler(-12.727f,91.43001f,83.534f));

		Rigidbody rb = emptyShell.GetComponent<Rigidbody>();
		// The shell needs a Rigidbody. It gets a one-off push of 1000 along the forward axis set
		// by the fixed spawn rotation.
		rb.AddForce(emptyShell.transform.forward * 1000);


		currentAmmoText.GetComponent<Text>().text = currentAmmo.ToString();

	}
	void OnGUI() {

		for (int i = 1 ; i <= currentAmmo; i++)
		{
			// All sizes are screen fractions. On a 1920-pixel-wide screen, the first icon starts
			// at 1920/21 ≈ 91.4 px and each icon is 1920/80 = 24 px wide. The next icon starts 24
			// + 1920/180 ≈ 34.7 px further right. The row's top is at a fifth of the screen
			// height, and each icon is a twentieth of it tall.
			GUI.DrawTexture(new Rect(Screen.width / x_startPos + (i - 1) * (Screen.width / x_iconSize + Screen.width / x_iconSpace), Screen.height /y_startPos , Screen.width/x_iconSize,Screen.height / y_iconSize), bulletTexture);
		}
	}
}
