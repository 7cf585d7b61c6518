/*
 * Copies the public fire, reload, ready and throw flags into Animator bools each frame while the
 * PlayerHealth on this object reports alive. Once it reports dead, the Die bool is set instead.
 */
using UnityEngine;

public class HandAnimator : MonoBehaviour {

	PlayerHealth playerHealth;
	Animator animator;

	private ThrowMolotov throwMolotov_;



	public bool fire;
	public bool reload;
	public bool ready;
	public bool throwMolotov;
	
	/// <summary>
	/// Animator, PlayerHealth and ThrowMolotov must all sit on this same GameObject, because Update
	/// reads them every frame.
	/// </summary>
	void Start () {
		animator = gameObject.GetComponent<Animator>();
		playerHealth = gameObject.GetComponent<PlayerHealth>();
		throwMolotov_ = gameObject.GetComponent<ThrowMolotov>();

		fire = false;
		reload = false;
		ready = false;
		throwMolotov = false;
	}

	void Update () {
		if (playerHealth.isAlive) {
			if (fire) {
			
				animator.SetBool("Fire",true);

			}
			else {
			
				animator.SetBool("Fire",false);
			}
			if (reload) {
			
				animator.SetBool("Reload",true);
			
			}
			else {
			
				animator.SetBool("Reload",false);
			}
			
			// Ready is only ever set to true here and never cleared back.
			if (ready) {
				animator.SetBool("Ready",true);
			}
			
			

			// The throw animation runs only while ThrowMolotov still has molotovs left, even if
			// the flag is set.
			if (throwMolotov && throwMolotov_.molotovCurrentNumber > 0) {
			
				animator.SetBool("Throw",true);
			
			}
			else {
			
				animator.SetBool("Throw",false);
			
			}
		}
		
		else if (!playerHealth.isAlive) {
			animator.SetBool("Die", true);
		}


	}
}
