/*
 * Handles a thrown molotov's first trigger contact. Colliders within PlayerManager.molotovRadius
 * that carry EnemyHealth or FireEffect are set burning. Then flash, explosion and sound prefabs
 * are spawned, and the molotov destroys itself. Hitting a Ground-tagged collider spawns both
 * explosion prefabs; anything else spawns only the first.
 */
using UnityEngine;

public class MolotovBehavior : MonoBehaviour
{
	public GameObject explode_1GameObject;
	public GameObject explode_2GameObject;
	public GameObject molotovFlashGameObject;
	public GameObject molotovExplode_SFX;

	private GameObject playerManagerGameObject;
	private PlayerManager playerManager;

	private bool hasExplode;

	private float molotovRadius;

	// Use this for initialization
	void Start ()
	{
		hasExplode=false;

		playerManagerGameObject = GameObject.Find("Player Manager");
		playerManager = playerManagerGameObject.GetComponent<PlayerManager>();
		// The radius comes from the object named Player Manager, so that object must exist when
		// this molotov starts.
		molotovRadius = playerManager.molotovRadius;
	
		Debug.Log(molotovRadius);
	}

	// Update is called once per frame
	void Update ()
	{
		if (hasExplode) {
			
		}
	}

	void OnTriggerEnter(Collider other) {
		// A second contact before the deferred destroy lands explodes nothing more.
		if (hasExplode) {
			return;
		}

		// The sphere is centred on the molotov itself, not on the thing it touched. Nearby enemies
		// ignite whatever the trigger was.
		Collider[] colliders = Physics.OverlapSphere(this.transform.position,molotovRadius);
		foreach (Collider collider_ in colliders) {
			EnemyHealth enemyHealth = collider_.GetComponent<EnemyHealth>();
			if (enemyHealth != null) {
				enemyHealth.isBurning = true;
			}



			FireEffect fireEffect = collider_.GetComponent<FireEffect>();

			if (fireEffect != null) {
				fireEffect.isBurning = true;
			}
			
		}


		if (other.CompareTag("Ground")) {
			MolotovFlash();
			
			Explode_1();
			Explode_2();
			Instantiate(molotovExplode_SFX,transform.position, transform.rotation);
		}
		else {
			MolotovFlash();
			
			Explode_1();
			Instantiate(molotovExplode_SFX,transform.position, transform.rotation);
		}

		// Set last, after the helpers have already called Destroy. Unity destroys the object only
		// at the end of the frame, so every line above still runs.
		hasExplode = true;

	}

	void Explode_1() {
		// The flash and the first explosion are offset 3 units along world -z; the second
		// explosion sits at the molotov's exact position.
		Instantiate(explode_1GameObject, new Vector3(transform.position.x, transform.position.y,transform.position.z - 3f), Quaternion.identity);
		Destroy(gameObject);
		
	}

	void Explode_2() {
		Instantiate(explode_2GameObject, new Vector3(transform.position.x, transform.position.y,transform.position.z), Quaternion.identity);
		Destroy(gameObject);

	}

	void MolotovFlash() {
		Instantiate(molotovFlashGameObject, new Vector3(transform.position.x, transform.position.y,transform.position.z - 3f), Quaternion.identity);
		Destroy(gameObject);
	}
}
