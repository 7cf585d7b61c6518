/*
 * Mirrors the public fire flag into the Animator's Fire bool. While firing, it plays the muzzle
 * flash and sets the muzzle light to 4, after which the light fades out.
 */
using UnityEngine;

public class GunAnimator : MonoBehaviour {

	Animator animator;

	public ParticleSystem muzzleFlash;
	public Light muzzleLight;

	public bool fire;

	void Start () {
		 animator = gameObject.GetComponent<Animator>();
		 fire = false;

	}

	void Update () {

		if (fire) {
			animator.SetBool("Fire", true);
			muzzleFlash.Play();
			muzzleLight.intensity = 4;
		}
		else {
			animator.SetBool("Fire",false);
		}

		if (muzzleLight.intensity > 0) {
			// Fades at 20 per second, so from 4 the light reaches 0 in 0.2 s. The clamp keeps it
			// from going negative.
			muzzleLight.intensity -= Time.deltaTime * 20f;
			if (muzzleLight.intensity < 0) {
				muzzleLight.intensity = 0;
			}
		}
		
	}
}
