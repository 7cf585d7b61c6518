/*
 * Runs one dog enemy: each frame it reads EnemyHealth, and while alive it chases the player with a
 * NavMeshAgent and switches Animator booleans between running and two attacks; once dead it pays
 * out, plays a death clip and removes itself. The player, the level manager and the red hit
 * overlay are looked up by tag or name in Start, which replaces any inspector values. DogPart sets
 * headShot from outside, and AttackPlayer damages the player's vest before health and tints the
 * overlay that HitScreen fades. Audio pitch drops to zero while MenuManager.isPause is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DogSloughy : MonoBehaviour
{

    private EnemyHealth enemyHealth;
    private Animator animator;

    /// <summary>
    /// Applied to the agent only while the animator is in its Run state.
    /// </summary>
    private float runSpeed = 23;
    /// <summary>
    /// At or within this distance the dog stops and attacks; beyond it, it runs.
    /// </summary>
    private float distanceThreshould = 25;

    private int attackIndex;
    /// <summary>
    /// Only the length is used, so attackIndex is 0 or 1.
    /// </summary>
    private int[] attackArray = { 0, 1 };

    private Transform player;

    public GameObject playerGameObject;
    private PlayerHealth playerHealth;

    private GameObject levelManagerGameObject;
    private LevelManager levelManager;
    public int moneyDrop;
    /// <summary>
    /// Guards the one-time payout after death.
    /// </summary>
    private bool reduceEnemyCount;

    public GameObject redScreen;
    private Image redScreenImage;


    private UnityEngine.AI.NavMeshAgent nav;
    private float distance;


    private bool isAlive;
    public bool isBurning;
    [HideInInspector]public bool headShot;

    private bool playDieClip;
    private AudioSource audioSource;
    public AudioClip panting_Clip;
    public AudioClip growling_Clip;

    public AudioClip attack_1_Clip;
    public AudioClip attack_2_Clip;
    public AudioClip dieClip;
    public AudioSource footStepSource;
    public AudioClip footStepSFX;

    public GameObject moneyDrop_SFX;

    private float audioSourcePitch = 1.0f;

    /// <summary>
    /// Seconds since death; the object is destroyed once this passes 3.
    /// </summary>
    private float dieElapsedTime;
    private float navDisableTimer;
    private CapsuleCollider capsuleCollider;

    // Start is called before the first frame update
    void Start()
    {
        enemyHealth = gameObject.GetComponent<EnemyHealth>();
        animator = gameObject.GetComponent<Animator>();

        // Looked up by the "Player" tag, which overwrites any inspector assignment.
        player = GameObject.FindGameObjectWithTag("Player").transform;

        playerGameObject = GameObject.FindGameObjectWithTag("Player");
        playerHealth = playerGameObject.GetComponentInChildren<PlayerHealth>();

        // Found by its exact object name, as is "Red Screen" below.
        levelManager = GameObject.Find("Level Manager").GetComponent<LevelManager>();
        reduceEnemyCount = false;

        redScreen = GameObject.Find("Red Screen");
        redScreenImage = redScreen.GetComponent<Image>();

        nav = gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
        audioSource = GetComponent<AudioSource>();

        // GetComponentInChildren also checks this object, so footsteps may play through the same
        // source as audioSource.
        footStepSource = GetComponentInChildren<AudioSource>();

        isAlive = true;
        isBurning = false;
        headShot = false;

        playDieClip = false;
        audioSource.clip = panting_Clip;
        audioSource.Play();

        dieElapsedTime = 0;

        capsuleCollider = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector3.Distance(player.transform.position, transform.position);


        // Health at or below zero counts as dead, and the state is recomputed every frame.
        if (enemyHealth.currentHealth > 0)
        {
            isAlive = true;

            animator.SetBool("Is Alive", true);
        }
        else if (enemyHealth.currentHealth <= 0)
        {
            isAlive = false;
            animator.SetBool("Is Alive", false);
            animator.SetBool("Die", true);

            // The death clip is reassigned every frame, but playDieClip lets it start only once.
            audioSource.clip = dieClip;
            dieElapsedTime += Time.deltaTime;
            if(!audioSource.isPlaying && !playDieClip)
            {
                audioSource.Play();
                audioSource.loop = false;
                playDieClip = true;
            }
            
        }

        if (isAlive)
        {
            // The attack is rerolled every frame, so within range the Attack_1 and Attack_2 bools
            // can flip from frame to frame.
            attackIndex = Random.Range(0, attackArray.Length);

            if (playerHealth.isAlive)
            {

                // Beyond range only animator bools change; speed comes from the Run-state check
                // further down.
                if (distance > distanceThreshould)
                {
                    animator.SetBool("Attack_1", false);


                    animator.SetBool("Player Alive", true);
                    animator.SetBool("Run To Player", true);

                }

                else
                {

                    // Inside range the agent stops, though its destination is still updated below.
                    nav.speed = 0;
                    animator.SetBool("Run To Player", false);

                    if (attackIndex == 0)
                    {
                        animator.SetBool("Attack_1", true);
                        animator.SetBool("Attack_2", false);
                    }

                    if (attackIndex == 1)
                    {
                        animator.SetBool("Attack_1", false);
                        animator.SetBool("Attack_2", true);
                    }
                   
                }

                nav.SetDestination(player.position);

            }
            else if (!playerHealth.isAlive)
            {
                // With the player dead the dog stands still and drops both attack bools.
                nav.speed = 0;
                animator.SetBool("Player Alive", false);

                animator.SetBool("Attack_1", false);
                animator.SetBool("Attack_2", false);

            }

            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

            // Speed is restored only once the Run state is actually playing, so it stays at 0
            // during the transition out of an attack.
            if (stateInfo.IsName("Run"))
            {
                nav.speed = runSpeed;
                audioSource.clip = panting_Clip;
                audioSource.loop = true;
            }

            // headShot stays true until the animator reaches the Head Shot state; it is then
            // cleared and the agent stopped for that frame.
            if (headShot)
            {
                animator.SetBool("Head Shot", true);

                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Head Shot"))
                {
                    headShot = false;
                    nav.speed = 0;
                }
            }
            else if (!headShot)
            {
                animator.SetBool("Head Shot", false);
            }
        }

        else
        {
            // After death the agent is kept enabled for the first 5 seconds.
            navDisableTimer += Time.deltaTime;

            if(navDisableTimer > 5.0f)
            {
                nav.enabled = false;
            }
            else
            {
                nav.enabled = true;
            }

            nav.speed = 0;

            // Runs once per dog: decrements the level's enemy count, adds moneyDrop to the money
            // total and spawns the money effect.
            if (!reduceEnemyCount)
            {
                levelManager.maxEnemyOnLevel--;

                levelManager.currentMoneyHave += moneyDrop;

                Instantiate(moneyDrop_SFX);

                Debug.Log(levelManager.currentMoneyHave);

                reduceEnemyCount = true;
            }

            // With the collider off, raycasts no longer hit the body.
            capsuleCollider.enabled = false;
        }


        // Time.timeScale does not stop audio, so pitch 0 is what halts it during pause.
        if (MenuManager.isPause)
        {
            audioSource.pitch = 0;
        }
        else
        {
            audioSource.pitch = audioSourcePitch;
        }

        // The dog is destroyed 3 seconds after it dies.
        if(dieElapsedTime > 3.0f)
        {
          
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The vest absorbs a whole hit while above zero and can go negative without passing the rest
    /// on: vest 5 and damage 20 leave the vest at -15 and health untouched, and the next hit goes
    /// to health; either way the overlay is set to alpha 0.3.
    /// </summary>
    public void AttackPlayer(int damageAmount)
    {

        if(isAlive)
        {
            if (playerHealth.currentVestHealth > 0)
            {
                playerHealth.currentVestHealth -= damageAmount;

                Color redColor = Color.red;
                redColor.a = 0.3f;
                redScreenImage.color = redColor;

                audioSource.PlayOneShot(attack_1_Clip);

                playerHealth.CalculateVestHealth();
                

            }
            else if (playerHealth.currentVestHealth <= 0)
            {
                playerHealth.currentHealth -= damageAmount;

                Color redColor = Color.red;
                redColor.a = 0.3f;
                redScreenImage.color = redColor;

                audioSource.PlayOneShot(attack_1_Clip);
            }
        }

       
    }


    /// <summary>
    /// Plays one footstep on the separate footstep source, so it does not cut the panting loop.
    /// </summary>
    public void PlayFootStepSFX()
    {
        footStepSource.PlayOneShot(footStepSFX);
    }

    public void PlayGrowlingSFX()
    {
        audioSource.PlayOneShot(growling_Clip);
    }
}
