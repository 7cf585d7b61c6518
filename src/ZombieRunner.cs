/*
 * Drives one fast zombie each frame from its health. While it is alive it chases the Player-tagged
 * object with a NavMeshAgent, stops within 14 units to play one of two random attack animations,
 * and reacts to head shots. At zero health it plays the death animation and clip, lowers the level
 * manager's enemy count and adds its money drop once, then destroys itself after 3 seconds of
 * death. AttackPlayer hits the player's vest while it has any value left, otherwise health. Update
 * relies on the references that Start finds by tag and object name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieRunner : MonoBehaviour
{
    //----ENEMY HEALTH----
    private EnemyHealth enemyHealth;
    //----ANIMATOR----
    private Animator animator;

    //----RANDOM ATTACK SEQUENCE----
    private int[] attackArray = {0, 1};
    private int attackIndex;
    //----PLAYER POSITION AND PLAYER GAME OBJECT----
    private Transform player;
    public GameObject playerGameObject;
    //----PLAYER HEALTH----
    private PlayerHealth playerHealth;

    //----GET LEVEL MANAGER COMPONENT TO UPDATE ENEMY LEFT AND MONEY DROP----
    private GameObject levelManagerGameObject;
    private LevelManager levelManager;
    public int moneyDrop;
    /// <summary>
    /// Guards the one-time count drop and money gain after death.
    /// </summary>
    private bool reduceEnemyCount;

    //----RED SCREEN FOR DAMAGE----
    public GameObject redScreen;
    private Image redScreenImage;

    //----NAV MESH----
    private UnityEngine.AI.NavMeshAgent nav;
    private float distance;
    /// <summary>
    /// Set as the agent speed whenever the animator is in the Run state.
    /// </summary>
    private float runSpeed = 9f;
    //----ENEMY STATES----
    private bool isAlive;
    public bool isBurning;
    [HideInInspector]
    public bool headShot;
    //----AUDIO SOURCE----
    private bool playDieClip;
    private AudioSource audioSource;
    public AudioClip roaming_1_Clip;
    public AudioClip attack_1_Clip;
    public AudioClip attack_2_Clip;
    public AudioClip dieClip;
    public AudioSource audionSFXSource;
    public GameObject moneyDrop_SFX;
    /// <summary>
    /// Seconds spent dead; once past 3 the object is destroyed.
    /// </summary>
    float dieElapsedTime;
    //----AUDIO SOURCE ADJUSTMENT----
    private float audioSourcePitch = 1f;
    //----CLOSE DETECTION----
    private float navDisableTimer;
    private CapsuleCollider capsuleCollider;
    

    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = gameObject.GetComponent<EnemyHealth>();

        animator = gameObject.GetComponent<Animator>();


        player = GameObject.FindGameObjectWithTag("Player").transform;


        playerGameObject = GameObject.FindGameObjectWithTag("Player");
        
        playerHealth = playerGameObject.GetComponentInChildren<PlayerHealth>();
        
        levelManager = GameObject.Find("Level Manager").GetComponent<LevelManager>();

        reduceEnemyCount = false;

        redScreen = GameObject.Find("Red Screen");
        redScreenImage = redScreen.GetComponent<Image>();

        nav = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();

        audioSource = GetComponent<AudioSource>();

        isAlive = true;
        isBurning = false;
        headShot = false;
        playDieClip = false;


        audioSource.clip = roaming_1_Clip;
        audioSource.Play();

        dieElapsedTime = 0;

        capsuleCollider = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(player.transform.position, transform.position);


        // isAlive is recomputed from EnemyHealth every frame, not latched.
        if (enemyHealth.currentHealth > 0 ) {
            isAlive = true;
            animator.SetBool("Is Alive", true);

            
        }
        else if (enemyHealth.currentHealth <= 0) {

            isAlive = false;
            
            animator.SetBool("Is Alive", false);
            animator.SetBool("Die", true);

            // The die clip replaces the roaming clip but only starts once nothing is playing.
            // playDieClip stops it from playing a second time.
            audioSource.clip = dieClip;


            dieElapsedTime += Time.deltaTime;


        if (!audioSource.isPlaying && !playDieClip)
        {
            audioSource.Play();
            audioSource.loop = false;
            playDieClip = true;
        }

            
            
        }


        if (isAlive) {

            // Yields 0 or 1, since the integer overload excludes 2. It is redrawn every frame, so
            // the attack pick can change while in range.
            attackIndex = Random.Range(0, attackArray.Length);


            if (playerHealth.isAlive) {
                
                if (distance > 14) {
                    animator.SetBool("Attack_1", false);
                    animator.SetBool("Attack_2", false);
                    
                    animator.SetBool("Player Alive", true);

                }
                else if (distance <= 14) {

                    // Later in this frame the Run-state check can set runSpeed again, so the
                    // zombie only stays still once the animator leaves Run.
                    nav.speed = 0;

                   if (attackIndex == 0) {
                    animator.SetBool("Attack_1", true);
                    animator.SetBool("Attack_2", false);

                }
                else if (attackIndex == 1) {
                    animator.SetBool("Attack_1", false);
                    animator.SetBool("Attack_2", true);

                }
                
                }

                
                
                // Keeps chasing the player's current position every frame, including frames spent
                // attacking.
                nav.SetDestination(player.position);

            
            }
            else if (!playerHealth.isAlive) {

                nav.speed = 0;

                animator.SetBool("Player Alive", false);
                animator.SetBool("Attack_1", false);
                animator.SetBool("Attack_2", false);
                
                


            }


            

            AnimatorStateInfo runStateInfo = animator.GetCurrentAnimatorStateInfo(0);

            // Speed follows the animation: only the Run state on layer 0 sets it to 9.
            if (runStateInfo.IsName("Run")) {
                nav.speed = runSpeed;
            }
            
            

            if (headShot) {
                animator.SetBool("Head Shot", true);

                // The flag is cleared only after the animator has entered Head Shot, so the
                // trigger survives until the reaction actually plays.
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Head Shot")) {
                    headShot = false;
                    nav.speed = 0;
                }
            }
            else if (!headShot) {
                animator.SetBool("Head Shot", false);

            }


            
        }
        else {  //----IF ZOMBIE IS DEAD STOP, NEW ZOMBIE SPAWN-----


            

            
            navDisableTimer += Time.deltaTime;

            // For the first 5 seconds after death the agent stays enabled with speed 0; after that
            // it is disabled.
            if(navDisableTimer > 5) {
                nav.enabled = false;
                
            }
            else {
                nav.enabled = true;
            }

            nav.speed = 0;


            // The dead branch runs every frame, so this guard makes the enemy count drop by one
            // and adds moneyDrop once.
            if (!reduceEnemyCount) {
                levelManager.maxEnemyOnLevel -= 1;
                levelManager.currentMoneyHave += moneyDrop;
                Instantiate(moneyDrop_SFX);


                Debug.Log(levelManager.currentMoneyHave);
                
                reduceEnemyCount = true;
            }

            // The collider is disabled each dead frame so the body no longer collides.
            capsuleCollider.enabled = false;
            
            
        }

        if (MenuManager.isPause)
        {
            // A pitch of 0 silences playback while paused; the stored pitch of 1 is restored
            // otherwise.
            audioSource.pitch = 0;
        }
        else
        {
            audioSource.pitch = audioSourcePitch;

        }

        if (dieElapsedTime > 3)
        {
            Destroy(gameObject);
        }
    }






    public void AttackPlayer (int damageAmount) {


        if (isAlive) {
            // With the vest at 10 and damage 25, the vest becomes -15 and health is unchanged;
            // later hits go to health because the vest is no longer above 0.
            if (playerHealth.currentVestHealth > 0) {

                playerHealth.currentVestHealth -= damageAmount;

                var tempColor = Color.red;
                tempColor.a = 0.3f;
                redScreenImage.color = tempColor;

                audioSource.PlayOneShot(attack_1_Clip);

                playerHealth.CalculateVestHealth();

            }
            else if (playerHealth.currentVestHealth <= 0) {

                playerHealth.currentHealth -= damageAmount;

                var tempColor = Color.red;
                tempColor.a = 0.3f;
                redScreenImage.color = tempColor;

                audioSource.PlayOneShot(attack_1_Clip);
            }

            



        }

    }


}
