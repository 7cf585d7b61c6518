/*
 * Drives one slow zombie with a single attack each frame from its health. While it is alive it
 * follows the Player-tagged object with a NavMeshAgent, stops within 13 units to attack, and walks
 * at 3 units while the animator is in Walk_1. At zero health it plays its death animation and
 * clip, lowers the level manager's enemy count and adds its money drop once, then destroys itself
 * after 3 seconds dead. AttackPlayer takes damage off the vest while it has value left, otherwise
 * off health.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieWeaker : MonoBehaviour
{
    //----ENEMY HEALTH----
    private EnemyHealth enemyHealth;
    //----ANIMATOR----
    private Animator animator;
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
    /// Ensures the death bookkeeping on the level manager happens only once.
    /// </summary>
    private bool reduceEnemyCount;

    //----RED SCREEN FOR DAMAGE----
    public GameObject redScreen;
    private Image redScreenImage;

    //----NAV MESH----
    private UnityEngine.AI.NavMeshAgent nav;
    private float distance;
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
    public AudioClip bodyShot_SFX;
    public AudioClip headShot_SFX;
    public GameObject moneyDrop_SFX;
    /// <summary>
    /// Grows only while dead; past 3 seconds the object is destroyed.
    /// </summary>
    float dieElapsedTime;
    //----AUDIO SOURCE ADJUSTMENT----
    private float audioSourcePitch = 1f;
    //----CLOSE DETECTION----
    private float navDisableTimer;
    private CapsuleCollider capsuleCollider;
    /// <summary>
    /// Applied as agent speed whenever the animator is in the Walk_1 state.
    /// </summary>
    private float walkSpeed = 3f;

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

        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();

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


        // Health is checked every frame, and isAlive is set from it before the behaviour below
        // uses it.
        if (enemyHealth.currentHealth > 0 ) {
            isAlive = true;
            animator.SetBool("Is Alive", true);

            
        }
        else if (enemyHealth.currentHealth <= 0) {

            isAlive = false;
            
            animator.SetBool("Is Alive", false);
            animator.SetBool("Die", true);

            // The die clip is assigned each dead frame but started only once the current sound
            // stops. playDieClip makes it play once.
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

            if (playerHealth.isAlive) {
                
                if (distance > 13) {
                    animator.SetBool("Attack_1", false);
                    
                    animator.SetBool("Player Alive", true);

                }
                else if (distance <= 13) {

                    // The Walk_1 check below can set walkSpeed again in the same frame, so the
                    // zombie only stands still once the animator has left Walk_1.
                    nav.speed = 0;

                    animator.SetBool("Attack_1", true);

                }

                
                
                // The chase target is updated every frame while the player lives, even when in
                // attack range.
                nav.SetDestination(player.position);

            
            }
            else if (!playerHealth.isAlive) {

                animator.SetBool("Player Alive", false);
                animator.SetBool("Attack_1", false);
                
                // A dead player stops the zombie, but the Walk_1 check below still restores
                // walkSpeed while that state lasts.
                nav.speed = 0;
                


            }


            

            AnimatorStateInfo walkStateInfo = animator.GetCurrentAnimatorStateInfo(0);

            if (walkStateInfo.IsName("Walk_1")) {
                    nav.speed = walkSpeed;
                    // Assigning the roaming clip and looping here does not start playback; it
                    // changes what the source plays next.
                    audioSource.clip = roaming_1_Clip;
                    audioSource.loop = true;
            }

            if (headShot) {
                animator.SetBool("Head Shot", true);
                
                
                // headShot is cleared only once the animator is in the Head Shot state, so a hit
                // is not lost before the reaction plays.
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

            // The agent remains enabled with zero speed for 5 seconds after death, then it is
            // disabled.
            if(navDisableTimer > 5) {
                nav.enabled = false;
                
            }
            else {
                nav.enabled = true;
            }

            nav.speed = 0;
            


            

            // Runs once per zombie: the enemy count falls by one and moneyDrop is added to the
            // level's money.
            if (!reduceEnemyCount) {
                levelManager.maxEnemyOnLevel -= 1;
                levelManager.currentMoneyHave += moneyDrop;
                Instantiate(moneyDrop_SFX);
                
                reduceEnemyCount = true;
            }

            capsuleCollider.enabled = false;
            
            
        }

        if (MenuManager.isPause)
        {
            // A pitch of 0 freezes audio during pause; the stored pitch of 1 returns when the game
            // resumes.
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
            // The vest absorbs the whole hit even if smaller: vest 3 and damage 10 leave the vest
            // at -7 and health unchanged.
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
