using UnityEngine;

/// <summary>
/// Plays the fire particles while isBurning is set by some other script.
/// </summary>
public class FireEffect : MonoBehaviour
{
    public ParticleSystem fireParticleSystem;
    public bool isBurning;
    // Start is called before the first frame update
    void Start()
    {
        isBurning = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isBurning)
        {
            // Play is called every frame while burning.
            fireParticleSystem.Play();
        }
    }
}
