/*
 * Drives one melee zombie each frame from its health. While it is alive it chases the
 * Player-tagged object with a NavMeshAgent, stands and plays one of two attack animations within
 * 20 units, and reacts to head shots. Once health is zero or below it plays the death animation
 * and clip. It also lowers the level manager's enemy count and adds its money drop once, then
 * destroys itself after 3 seconds. AttackPlayer takes damage off the player's vest first and off
 * health only when the vest is empty. Update relies on the references that Start looks up by name
 * and tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieClaw : MonoBehaviour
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
    /// Set on the first dead frame, so the enemy count and money are changed only once per zombie.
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
    public GameObject moneyDrop_SFX;
    /// <summary>
    /// Applied whenever the animator is in its Run state. Other branches set speed to 0 to hold the
    /// zombie still.
    /// </summary>
    private float runSpeed = 15f;
    private float dieElapsedTime;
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


        // Health is read every frame, so isAlive always follows the current EnemyHealth value.
        if (enemyHealth.currentHealth > 0 ) {
            isAlive = true;
            animator.SetBool("Is Alive", true);

            
        }
        else if (enemyHealth.currentHealth <= 0) {

            isAlive = false;
            
            animator.SetBool("Is Alive", false);
            animator.SetBool("Die", true);

            // The clip is swapped on every dead frame but only started below once the current
            // sound has stopped. playDieClip keeps it from restarting after it ends.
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

            // Integer Random.Range(0, 2) gives 0 or 1 and is drawn again each frame, so the chosen
            // attack can switch from frame to frame while in range.
            attackIndex = Random.Range(0, attackArray.Length);


            if (playerHealth.isAlive) {
                
                if (distance > 20) {
                    animator.SetBool("Attack_1", false);
                    animator.SetBool("Attack_2", false);
                    
                    animator.SetBool("Player Alive", true);

                }
                else if (distance <= 20) {

                    // The Run-state check further down restores runSpeed while the animator is
                    // still in Run. This stop only holds once the animator has left that state.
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

                
                
                // The destination is refreshed on every frame the player is alive, attacking
                // frames included.
                nav.SetDestination(player.position);

            
            }
            else if (!playerHealth.isAlive) {

                nav.speed = 0;

                animator.SetBool("Player Alive", false);
                animator.SetBool("Attack_1", false);
                animator.SetBool("Attack_2", false);
                
                


            }


            

            // Movement speed comes from the animation state on layer 0, not from distance.
            AnimatorStateInfo runStateInfo = animator.GetCurrentAnimatorStateInfo(0);

            if (runStateInfo.IsName("Run")) {
                nav.speed = runSpeed;
            }

            


            if (headShot) {
                animator.SetBool("Head Shot", true);


                // headShot stays set until the animator actually reaches the Head Shot state; then
                // the flag clears and the zombie halts.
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
            

            // The agent stays enabled for the first 5 seconds of death and is switched off after
            // that.
            if (navDisableTimer > 5) {
                nav.enabled = false;
            }
            else {
                nav.enabled = true;
            }

            nav.speed = 0;
            


            // This branch runs on every dead frame, so the guard keeps the count drop and money
            // gain to a single time.
            if (!reduceEnemyCount) {
                levelManager.maxEnemyOnLevel -= 1;
                levelManager.currentMoneyHave += moneyDrop;
                Instantiate(moneyDrop_SFX);


                Debug.Log(levelManager.currentMoneyHave);
                
                reduceEnemyCount = true;

                
            }

            capsuleCollider.enabled = false;

        }

        if (MenuManager.isPause)
        {
            // A pitch of 0 stops audio progress while paused; the stored pitch of 1 comes back on
            // resume.
            audioSource.pitch = 0;
        }
        else
        {
            audioSource.pitch = audioSourcePitch;

        }

        // dieElapsedTime only grows while dead, so the object is removed about 3 seconds after
        // death.
        if (dieElapsedTime > 3)
        {
            Destroy(gameObject);
        }
    }






    public void AttackPlayer (int damageAmount) {


        if (isAlive) {
            // Damage does not spill over from the vest. With the vest at 5 and damage 20, the vest
            // goes to -15 and health is untouched; the next hit lands on health.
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
