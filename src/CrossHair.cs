/*
 * Moves an on-screen crosshair with touch drags on the right half of the screen, casts a ray from
 * it into the scene each frame, and uses that hit to drive shooting, reloading and molotov throws.
 * UI buttons only raise flags (shoot, reload, throwMolotov), and Update consumes them under two
 * timers: a fire cooldown taken from PlayerManager and a fixed 1.5-second throw cooldown. A shot
 * damages the first enemy-part component found on the hit collider or leaves a bullet hole, and an
 * empty clip runs a 1.7-second reload that refills GunAmmo. Hand and gun animator flags are
 * written here, and a spinning reload icon shows while a reload is pending.
 */
using UnityEngine;
using UnityEngine.UI;


public class CrossHair : MonoBehaviour
{
    private HandAnimator handAnimator;


    public GameObject playerGameObject;
    public GameObject playerManagerGameObject;

    private PlayerManager playerManager;



    private GunAnimator gunAnimator;
    public GameObject gunGameObject;

    private GunAmmo gunAmmo;

    private PlayerHealth playerHealth;

    private Image crossHairImage;

    /// <summary>
    /// Copied from PlayerManager once in Start and passed unchanged as the base damage to whichever
    /// part is hit.
    /// </summary>
    [HideInInspector]
    private int shootPower;

    public GameObject bulletHole;

    /// <summary>
    /// Public and overwritten by the raycast every frame, so it always describes the current
    /// frame's ray.
    /// </summary>
    public RaycastHit hit;
    private bool shoot;
    private bool reload;
    /// <summary>
    /// Raised by ThrowButton; a press that arrives during the throw cooldown is discarded instead
    /// of being queued.
    /// </summary>
    public bool throwMolotov;

    private bool canThrow;
    private float timerThrow;

    public GameObject reloadBullets;
    public GameObject reloadCircle;

    private Image reloadCircleImage;
    private bool reloadCircleActive;



    private bool canShoot;
    private float timerShoot;
    /// <summary>
    /// The fire cooldown must run past this many seconds before canShoot returns; it equals
    /// rateOfFire.
    /// </summary>
    private float timeToShootAgain;
    private float rateOfFire;



    /// <summary>
    /// Seconds spent in the current reload; a value of 0 means the reload sound has not yet played.
    /// </summary>
    private float reloadTimer;

    private AudioSource gunAudioSource;
    public AudioClip fireAudioClip;
    public AudioClip reloadAudioClip;


    /// <summary>
    /// Multiplier on the touch delta, so a 5-pixel drag moves the crosshair 20 units.
    /// </summary>
    private float touchSpeed = 4.0f;
    private float fireClipVolume = 0.5f;
    private float reloadClipVolume = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        canShoot = true;
        shoot = false;
        throwMolotov = false;
        canThrow = true;
        timerShoot = 0.0f;
        reloadTimer = 0.0f;
        reloadCircleActive = false;

        // Added at runtime, and both clips play through it with PlayOneShot so a shot and a reload
        // sound can overlap.
        gunAudioSource = gameObject.AddComponent<AudioSource>();

        handAnimator = playerGameObject.GetComponent<HandAnimator>();
        gunAnimator = gunGameObject.GetComponent<GunAnimator>();
        gunAmmo = gunGameObject.GetComponent<GunAmmo>();
        playerHealth = playerGameObject.GetComponent<PlayerHealth>();
        playerManager = playerManagerGameObject.GetComponent<PlayerManager>();

        crossHairImage = gameObject.GetComponent<Image>();
        reloadCircleImage = reloadCircle.GetComponent<Image>();

        // Read only once here, so later changes on PlayerManager do not reach this component.
        shootPower = playerManager.shootPower;
        rateOfFire = playerManager.rateOfFire;

        timeToShootAgain = rateOfFire;
    }

    // Update is called once per frame
    void Update()
    {
        // Inverting the single bit gives a mask of every layer except layer 8, so the raycast
        // ignores colliders on that layer.
        int layer_mask = 1 << 8;
        layer_mask = ~layer_mask;

        if (!MenuManager.isPause)
        {
            // Touches are ignored while paused, but the clamping and raycast below still run.
            if (Input.touchCount > 0 )
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase != TouchPhase.Ended)
                    {
                        // Each unfinished touch on the right half adds its own delta, so two
                        // fingers there move the crosshair by the sum of both drags.
                        if (touch.position.x > Screen.width / 2)
                        {

                            Vector2 pos = touch.deltaPosition;
                            transform.Translate(pos.x * touchSpeed, pos.y * touchSpeed, 0);
                        }
                    }
                }
            }
        }


        // The four checks keep the crosshair inside the screen, from 0 to Screen.width
        // horizontally.
        if (transform.position.x > Screen.width)
        {
            transform.position = new Vector2(Screen.width, transform.position.y);
        }

        if (transform.position.x < 0)
        {
            transform.position = new Vector2(0, transform.position.y);
        }

        // The top limit is Screen.height / 1.3, e.g. about 830.8 on a 1080-pixel-high screen,
        // which keeps roughly the upper 23% out of reach.
        if (transform.position.y > Screen.height / 1.3f)
        {
            transform.position = new Vector2(transform.position.x, Screen.height / 1.3f);
        }

        if (transform.position.y < 0)
        {
            transform.position = new Vector2(transform.position.x, 0);
        }


        Ray ray = Camera.main.ScreenPointToRay(transform.position);

        // All firing, reloading, throwing and death handling sits inside this hit check, so when
        // nothing is hit within 1000 units none of it runs that frame and pending flags wait.
        if (Physics.Raycast(ray, out hit, 1000, layer_mask))
        {
            if (playerHealth.isAlive)
            {
                if (gunAmmo.currentAmmo > 0)
                {
                    // Clearing these while ammo remains also ends the ready pose that ReloadNow
                    // sets when a reload completes.
                    handAnimator.reload = false;
                    handAnimator.ready = false;

                    if (canShoot)
                    {
                        // Cleared only here: after a reload canShoot stays false until the
                        // cooldown passes, so the icon keeps spinning through that cooldown too.
                        reloadCircleActive = false;

                        if (shoot)
                        {
                            // All four part types are looked up, and the chain below damages only
                            // the first one found in this order.
                            EnemyPart ep = hit.collider.GetComponent<EnemyPart>();
                            EnemyPartClaw epc = hit.collider.GetComponent<EnemyPartClaw>();
                            EnemyPartRunner epr = hit.collider.GetComponent<EnemyPartRunner>();

                            DogPart dp = hit.collider.GetComponent<DogPart>();

                            // Sound and ammo use happen before the target is checked, so hitting
                            // scenery still spends a round.
                            gunAudioSource.PlayOneShot(fireAudioClip, fireClipVolume);
                            gunAmmo.ReduceAmmo();

                            handAnimator.fire = true;
                            gunAnimator.fire = true;

                            if (ep != null)
                            {
                                if (hit.collider)
                                {
                                    ep.DamageRecive(shootPower, hit.point);
                                }
                            }
                            else if (epc != null)
                            {
                                if (hit.collider)
                                {
                                    epc.DamageRecive(shootPower, hit.point);
                                }
                            }
                            else if (epr != null)
                            {
                                if (hit.collider)
                                {
                                    epr.DamageRecive(shootPower, hit.point);
                                }
                            }
                            else if (dp != null)
                            {
                                if (hit.collider)
                                {
                                    dp.DamageRecive(shootPower, hit.point);
                                }
                            }
                            else
                            {
                                // Rotated so the bullet hole's up axis lines up with the surface
                                // normal.
                                Instantiate(bulletHole, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
                            }

                            // Starts the cooldown; the shoot flag itself is cleared by the
                            // cooldown branch on the next frame.
                            canShoot = false;
                        }

                        // A reload request is seen only while the gun is ready; zeroing a partly
                        // filled clip sends the next frame into the empty-clip branch and
                        // ReloadNow, and a full clip is left alone.
                        if (reload)
                        {
                            if (gunAmmo.currentAmmo < gunAmmo.maxAmmo)
                            {
                                gunAmmo.currentAmmo = 0;
                            }
                        }
                    }

                    else
                    {
                        // The shoot flag is cleared on every cooldown frame, so a tap during the
                        // cooldown is dropped.
                        shoot = false;
                        handAnimator.fire = false;
                        gunAnimator.fire = false;

                        timerShoot += Time.deltaTime;

                        // For example, with rateOfFire 0.25 at 60 fps the timer gains about 0.0167
                        // a frame and passes 0.25 on the 16th frame (about 0.267).
                        if (timerShoot > timeToShootAgain)
                        {
                            canShoot = true;
                            timerShoot = 0.0f;
                        }
                    }
                }
                else if (gunAmmo.currentAmmo <= 0)
                {
                    // Called every frame while the clip is empty; ReloadNow keeps its own timer.
                    ReloadNow();

                    reloadCircleActive = true;

                    
                }


                if (canThrow)
                {

                    if (throwMolotov)
                    {
                        // The hand flag stays up for one frame only, because the next frame enters
                        // the cooldown branch, which lowers it.
                        handAnimator.throwMolotov = true;

                        throwMolotov = false;

                        if (!throwMolotov)
                        {
                            canThrow = false;
                        }
                    }
                }

                else
                {
                    handAnimator.throwMolotov = false;

                    timerThrow += Time.deltaTime;

                    // A new throw is accepted only after 1.5 seconds of scaled time.
                    if(timerThrow > 1.5f)
                    {
                        canThrow = true;
                        timerThrow = 0.0f;
                    }

                    if(throwMolotov)
                    {
                        throwMolotov = false;
                    }
                }
            }

            else if (!playerHealth.isAlive)
            {
                // Once the player is dead the crosshair image is hidden, and nothing in this
                // component shows it again.
                crossHairImage.enabled = false;
             
            }
        }

        // While alive the reload icon follows reloadCircleActive; once dead it is always hidden.
        if (playerHealth.isAlive)
        {
            if (reloadCircleActive)
            {
                EnableReloadIcon();
            }

            if (!reloadCircleActive)
            {
                DisableReloadIcon();
            }
        }
        else
        {
            DisableReloadIcon();
        }



    }

    /// <summary>
    /// Only raises the flag; the shot happens in Update when the ray hits something and the
    /// cooldown has passed.
    /// </summary>
    public void ShootButton()
    {
        shoot = true;


    }

    /// <summary>
    /// A request registers only with a partly filled clip, and the flag stays set until ReloadNow
    /// finishes.
    /// </summary>
    public void ReloadButton()
    {
        if(gunAmmo.currentAmmo < gunAmmo.maxAmmo)
        {
            reload = true;
        }
        else
        {
            reload = false;
        }
    }

    public void ThrowButton()
    {
        throwMolotov = true;

        
    }

    /// <summary>
    /// At 60 fps the first call plays the reload clip while the timer is still 0, and about 103
    /// frames later the timer passes 1.7 s, the clip is refilled and the ready pose set; canShoot
    /// is left false, so the fire cooldown must also pass before the next shot.
    /// </summary>
    private void ReloadNow()
    {
        canShoot = false;
        gunAnimator.fire = false;
        handAnimator.fire = false;

        handAnimator.reload = true;

        if(reloadTimer <= 0)
        {
            gunAudioSource.PlayOneShot(reloadAudioClip, reloadClipVolume);
        }
        

        reloadTimer += Time.deltaTime;
        

        if(reloadTimer > 1.7f)
        {
            handAnimator.reload = false;

            handAnimator.ready = true;

            gunAmmo.currentAmmo = gunAmmo.maxAmmo;

            reloadTimer = 0.0f;
            reload = false;
        }
    }

    private void DisableCrossHair()
    {

    }

    private void EnableReloadIcon()
    {
        reloadBullets.SetActive(true);
        reloadCircle.SetActive(true);

        // Spins the icon at -100 degrees per second about its z axis.
        reloadCircleImage.rectTransform.Rotate(0, 0, -100 * Time.deltaTime);
    }

    private void DisableReloadIcon()
    {
        reloadBullets.SetActive(false);
        reloadCircle.SetActive(false);
        // Resetting the rotation makes the next reload start from the upright position.
        reloadCircleImage.rectTransform.rotation = Quaternion.identity;
    }

    public void RestGame()
    {
        // Loads the scene at build index 0.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
