/*
 * Forwards hits on one body part to the enemy's EnemyHealth, scaled by that part's multiplier, and
 * marks head hits on the enemy's ZombieWeaker.
 */
using UnityEngine;

public class EnemyPart : MonoBehaviour
{
    public GameObject enemyBody;
    private EnemyHealth enemyHealth;
    private ZombieWeaker zombieWeaker;
    public float damageMult;
    private bool stagger;

    public bool isHead;
    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = enemyBody.GetComponent<EnemyHealth>();
        zombieWeaker = enemyBody.GetComponent<ZombieWeaker>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DamageRecive(float damageAmount, Vector3 hitPoint)
    {
        // With damageMult 2, a 15 damage hit removes 30 health.
        damageAmount *= damageMult;

        enemyHealth.TakeDamage(damageAmount, hitPoint);
        
        // This flag is set only after TakeDamage has already run for the hit.
        if(isHead)
        {
            zombieWeaker.headShot = true;
        }
    }
}
