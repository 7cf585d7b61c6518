/*
 * Spawns a set number of copies of one prefab at random spawn points. Spawning starts after
 * timeToSpawn seconds, and each later spawn waits for the timeBetweenSpawn cooldown. At Start the
 * whole count is added to the level manager's enemy total, so a level that waits on that total
 * cannot end before these enemies appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnEnemy : MonoBehaviour
{

    public GameObject enemyPrefab;
    public int enemyNumber;
    public Transform[] spawnPoints;  //----DOESNT MATTER HOW MANY SPOTS ADDED----

    private float timer;
    public float timeToSpawn;

    public float timeBetweenSpawn;

    private float spawnTimer;
    private bool canSpawn;

    public GameObject levelManagerGameObject;
    private LevelManager levelManager;


    // Start is called before the first frame update
    void Start()
    {
        timer = 0;

        spawnTimer = timeBetweenSpawn;

        canSpawn = true;

        levelManager = levelManagerGameObject.GetComponent<LevelManager>();
        
        levelManager.maxEnemyOnLevel += enemyNumber;
        
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;


        if (timer > timeToSpawn) {

            if (canSpawn && enemyNumber > 0) {

                // Integer Random.Range excludes the upper bound, so any listed point can be
                // picked. The array needs at least one entry.
                int spawnPointIndex = Random.Range(0, spawnPoints.Length);

                Instantiate(enemyPrefab, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
        
                canSpawn = false;
        
                // The cooldown restarts here, so with timeBetweenSpawn 2 the next spawn comes
                // about 2 seconds later.
                spawnTimer = 0;

                enemyNumber -= 1;

            }
        }


        if (!canSpawn) {

            spawnTimer += Time.deltaTime;

            if (spawnTimer >= timeBetweenSpawn) {
                canSpawn = true;
            }

        }

        
    }
}
