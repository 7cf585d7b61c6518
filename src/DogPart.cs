using UnityEngine;

/// <summary>
/// Hit box on one part of a dog; it scales incoming damage and reports head shots to the dog.
/// </summary>
public class DogPart : MonoBehaviour
{
    public GameObject enemyBody;
    private EnemyHealth enemyHealth;
    private DogSloughy dogSloughy;

    public float damageMult;

    private bool stagger;

    public bool isHead;
    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = enemyBody.GetComponent<EnemyHealth>();
        dogSloughy = enemyBody.GetComponent<DogSloughy>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DamageRecive(float damageAmount, Vector3 hitPoint)
    {

        // With damageMult 2, a 25 point shot deals 50.
        damageAmount *= damageMult;

        enemyHealth.TakeDamage(damageAmount,hitPoint);

        if (isHead)
        {
            // The head-shot flag is only ever set here, never cleared; DogSloughy clears it once
            // the head-shot animation starts.
            dogSloughy.headShot = true;
        }
    }
}
