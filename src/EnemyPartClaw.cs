using UnityEngine;

/// <summary>
/// Hit box on a claw zombie part; it scales damage and passes on head-shot state.
/// </summary>
public class EnemyPartClaw : MonoBehaviour
{
    public GameObject enemyBody;
    private EnemyHealth enemyHealth;
    private ZombieClaw zombieClaw;

    public float damageMult;

    private bool stagger;

    public bool isHead;

    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = enemyBody.GetComponent<EnemyHealth>();
        zombieClaw = enemyBody.GetComponent<ZombieClaw>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DamageRecive(float damageAmount,Vector3 hitPoint)
    {

        // damageMult scales the shot power before it is applied, so 1.5 turns a 20 point shot into
        // 30.
        damageAmount *= damageMult;

        // The health head-shot flag follows the latest hit, so a body shot clears it.
        // It is set before the damage, which picks the head or body sound from it.
        if (isHead)
        {
            zombieClaw.headShot = true;
            enemyHealth.headShot = true;
        }
        else
            enemyHealth.headShot = false;

        enemyHealth.TakeDamage(damageAmount,hitPoint);
    }
}
