/*
 * Tracks an enemy's health. TakeDamage subtracts each hit, moves and plays the hit particles, and
 * spawns either the head or the body sound object. Update drains health every frame while
 * isBurning is set.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float currentHealth;

    public ParticleSystem hitParticles;

    public bool isBurning;
    private float molotovPower;

    private GameObject playerManagerGameObject;
    private PlayerManager playerManager;

    public bool headShot;
    public GameObject headShot_SFX;
    public GameObject bodyShot_SFX;

    private void Awake()
    {
    }

    private void Start()
    {
        isBurning = false;
        headShot = false;
        // molotovPower is copied once here, so later changes on PlayerManager don't reach this
        // enemy.
        playerManager = GameObject.Find("Player Manager").GetComponent<PlayerManager>();
        molotovPower = playerManager.molotovPower;
    }

    private void Update()
    {
        if (currentHealth <= 0)
        {
        }

        if (isBurning)
        {
            // Burn damage is per second: with molotovPower 10, half a second of burning removes 5
            // health.
            currentHealth -= Time.deltaTime * molotovPower;
        }
    }

    public void TakeDamage(float damageAmount, Vector3 hitPoint)
    {
        hitParticles.transform.position = hitPoint;
        hitParticles.Play();
        currentHealth -= damageAmount;

        //play hit of head sound
        if (headShot)
        {
            // The head shot flag lasts for one hit only, so the next hit plays the body sound
            // unless the flag is set again.
            Instantiate(headShot_SFX);
            if(headShot)
            {
                headShot = false;
            }
        }
        else
        {
            //sfx for body shot
            Instantiate(bodyShot_SFX);
        }

    }
}
